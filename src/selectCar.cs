/*
 * Runs a car selection screen. Start loads the player's money from money.txt and the unlocked car
 * names from levels.txt, then spawns the first car prefab at a fixed point. OnGUI draws the car
 * name, then either a locked panel with a BUY button or a race button, and arrows that call
 * ShowCar to swap the shown copy. A purchase appends the name to levels.txt, rewrites money.txt
 * with the new balance and rereads levels.txt, so the next OnGUI sees the car as unlocked. The
 * shown copy lives in the static currentObject, which ShowCar destroys before spawning the next.
 */
using UnityEngine;

public class selectCar : MonoBehaviour
{ 
	/// <summary>
	/// Fixed world point where every shown car is spawned; it is set in Start before the first
	/// ShowCar call.
	/// </summary>
	private Vector3 positionToInstantiate;
	public GameObject[] spawnObjects;
	private int currentSelectedCar;
	private Quaternion rotation;
	/// <summary>
	/// Static, so it is shared by every selectCar instance; Unity's overloaded bool test in ShowCar
	/// treats an object already destroyed as absent.
	/// </summary>
	public static GameObject currentObject;
	private GameObject preInstantatedObject;
	/// <summary>
	/// Taken from the prefab, not the spawned clone, so it matches the names written to levels.txt
	/// by WriteToFileCars.
	/// </summary>
	private string nameOfObject = string.Empty;
	/// <summary>
	/// Half the screen size, read once when the component is created; every GUI rectangle below is
	/// laid out from these two values.
	/// </summary>
	private int w = Screen.width / 2;
	private int h = Screen.height / 2;
	public int fontSize;
	public Texture raceGuiTexture;
	public Texture backGuiTexture;
    public Texture moneyBackground;
	/// <summary>
	/// Balance summed from money.txt in Start and lowered on each purchase.
	/// </summary>
	private float moneyEarned = 0;
	public static int levelIndex;

	public GUIStyle MyguiStyle;
	private int counterOfLevelsAchivemend = 0;

	private Enabled enabledTrigger;

	/// <summary>
	/// Prices as numeric strings, parsed with float.Parse at purchase time; the levelToDisplay
	/// fields hold amounts written with a space for showing.
	/// </summary>
	private string level1;
	private string level2;
	private string level3;
	private string level4;
	private string level5;
	private string level6;
	private string level7;
	private string level8;
	private string level9;
    private string levelToDisplay1;
    private string levelToDisplay2;
    private string levelToDisplay3;
    private string levelToDisplay4;
    private string levelToDisplay5;
    private string levelToDisplay6;
    private string levelToDisplay7;
    private string levelToDisplay8;
    private string levelToDisplay9;
    public MenuWindow MenuObject;
    public MenuWindow MenuObjectBack;
    private string textForBuyMode;
    public bool isControlsShown;
    /// <summary>
    /// Whole text of levels.txt; a car counts as unlocked when its name occurs anywhere in it, so
    /// matching is by substring, not by line.
    /// </summary>
    private string fileContents = string.Empty;
    private MySmoothFolow CameraSmoothX;

	// Use this for initialization
	public virtual void Start ()
	{
        // The {0} placeholder is filled in OnGUI with the display price of the selected car.
        textForBuyMode = "Locked!\nYou need ${0}\n to UNLOCK this Car ";
        // GetComponent returns null if this GameObject has no Enabled component, and
        // OpenOrCloseMenu then throws; a null Camera.main makes the next line throw at once.
        enabledTrigger = GetComponent<Enabled>();
        CameraSmoothX = Camera.main.GetComponent<MySmoothFolow>();
        level1 = "15000";
        level2 = "30000";
        level3 = "45000";
        level5 = "85000";
        level6 = "100000";
        level7 = "150000";
        level8 = "200000";
        level9 = "270000";
        levelToDisplay1 = "15 000";
        levelToDisplay2 = "30 000";
        levelToDisplay3 = "45 000";
        levelToDisplay4 = "65 000";
        levelToDisplay5 = "85 000";
        levelToDisplay6 = "100 000";
        levelToDisplay7 = "150 000";
        levelToDisplay8 = "200 000";
        levelToDisplay9 = "270 000";
		// Sets time to normal speed, whatever scale was left set before this scene.
		Time.timeScale = 1;
		positionToInstantiate.x = 916.6985f;
		positionToInstantiate.y = - 0.01022033f;
		positionToInstantiate.z = 674.5377f;
		// Car 0 is shown first and never needs buying, because OnGUI skips the locked panel for
		// index 0.
		ShowCar (0);
		readCars ();
        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
        {
            System.IO.StreamReader reader = System.IO.File.OpenText(Application.persistentDataPath + "/money.txt");
            while (true)
            {
                string line = reader.ReadLine();

                if (line == null)
                    break;
                moneyEarned += float.Parse(line);
            }
            reader.Close();
        }
        Debug.Log(moneyEarned);
    }
	
    public virtual void readCars()
    {
        // If the file is missing, fileContents keeps its old value, empty at first, so every car
        // except index 0 shows as locked.
        if (System.IO.File.Exists(Application.persistentDataPath + "/levels.txt"))
        {
            System.IO.StreamReader reader = new System.IO.StreamReader(Application.persistentDataPath + "/levels.txt");

            fileContents = reader.ReadToEnd();
            reader.Close();
        }


    }
	/// <summary>
	/// Replaces the shown copy with one of car i and takes its name.
	/// </summary>
	public virtual void ShowCar (int i)
	{
		// i must be a valid index into spawnObjects, or the lookup throws after the old copy has
		// already been destroyed.
		preInstantatedObject = currentObject;
		if (preInstantatedObject)
			Destroy (preInstantatedObject);
		currentSelectedCar = i;
		nameOfObject = spawnObjects[i].name;
		currentObject = (GameObject)Instantiate (spawnObjects[i], positionToInstantiate, rotation);
	}
	// Update is called once per frame
	public virtual void Update ()
	{
		if (currentObject) {
		}
	
	}

	public virtual void OnGUI ()
	{
        // Sizes follow screen height: at 1080 pixels fontSize is 135, so the car name uses 135,
        // buttons 45, later labels 67, and MyguiStyle gets top padding (int)(135 / 5.5) = 24 and
        // left padding 27.
        fontSize = Screen.height / 8;
        GUI.skin.label.fontSize = fontSize;

		GUI.skin.button.fontSize = fontSize/3;

		GUI.Label (new Rect ((w - w/3), (h)/3.5f, Screen.width, 400), nameOfObject);

		


        GUI.skin.label.fontSize = fontSize / 2;
		MyguiStyle.fontSize = fontSize /3;
		MyguiStyle.padding.top = (int)(fontSize / 5.5f);
		MyguiStyle.padding.left = fontSize / 5;

      
        // Locked when the name is not found in levels.txt, except index 0, which is always treated
        // as owned.
        if (!fileContents.Contains(nameOfObject) &&  currentSelectedCar != 0)
        {
            // Display-only panel whose click result is ignored; the nested conditional picks a
            // display price by selected index and falls back to an empty string.
            GUI.Button(new Rect((w - w/2), h * 0.7f, w, h * 1.1f), string.Format(textForBuyMode, currentSelectedCar == 1 ? levelToDisplay1 : (currentSelectedCar == 2 ? levelToDisplay2 : (currentSelectedCar == 3 ? levelToDisplay3 : (currentSelectedCar == 3 ? levelToDisplay4 : (currentSelectedCar == 4 ? levelToDisplay5 : (currentSelectedCar == 5 ? levelToDisplay6 : (currentSelectedCar == 6 ? levelToDisplay7 : (currentSelectedCar == 7 ? levelToDisplay8 : (currentSelectedCar == 8 ? levelToDisplay9 : string.Empty))))))))));
            if (GUI.Button(new Rect(w * 1.8f - (w / 10), (h) * 1.7f, w / 5, h / 6), "BUY"))
            {

                // Each branch below follows one pattern: parse the price and, only if the balance
                // covers it, append the name, subtract, reread levels.txt, then replace money.txt
                // with the new balance. For example, 50000 with a price of 30000 leaves 20000
                // written. If the balance is short, nothing changes and no message appears.
                float moneyForCar = 0;
                Debug.Log("currentSelectedCar " + currentSelectedCar);
                Debug.Log("moneyForCar " + moneyForCar);

                Debug.Log("moneyEarned " + moneyEarned);
                if (currentSelectedCar == 1)
                {
                    moneyForCar = float.Parse(level1);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar;
                        readCars();
                        // Deleting first and then opening in append mode leaves the file holding
                        // only the new balance, which Start later sums as a single line.
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine(string.Format("{0}", moneyEarned));
                        sw.Close();

                        counterOfLevelsAchivemend++;
                    }
                }
                else if (currentSelectedCar == 2)
                {
                    moneyForCar = float.Parse(level2);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar; 
                        readCars();
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine( string.Format("{0}", moneyEarned));
                        sw.Close();

                        counterOfLevelsAchivemend++;
                    }

                }
                else if (currentSelectedCar == 3)
                {
                    moneyForCar = float.Parse(level3);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar; 
                        readCars();
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine( string.Format("{0}", moneyEarned));
                        sw.Close();

                        counterOfLevelsAchivemend++;
                    }

                }
                else if (currentSelectedCar == 4)
                {
                    moneyForCar = float.Parse(level5);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar; 
                        readCars();
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine( string.Format("{0}", moneyEarned));
                        sw.Close();
                        counterOfLevelsAchivemend++;
                    }


                }
                else if (currentSelectedCar == 5)
                {
                    moneyForCar = float.Parse(level6);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar;
                        readCars();
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine( string.Format("{0}", moneyEarned));
                        sw.Close();

                        counterOfLevelsAchivemend++;
                    }

                }
                else if (currentSelectedCar == 6)
                {
                    moneyForCar = float.Parse(level7);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar;
                        readCars();
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine(string.Format("{0}", moneyEarned));
                        sw.Close();

                        counterOfLevelsAchivemend++;
                    }

                }
                else if (currentSelectedCar == 7)
                {
                    moneyForCar = float.Parse(level8);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar; 
                        readCars();
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine( string.Format("{0}", moneyEarned));
                        sw.Close();

                        counterOfLevelsAchivemend++;
                    }

                }
                else if (currentSelectedCar == 8)
                {

                    moneyForCar = float.Parse(level9);
                    if (moneyForCar <= moneyEarned)
                    {
                        WriteToFileCars(nameOfObject);
                        moneyEarned -= moneyForCar; 
                        readCars();
                        if (System.IO.File.Exists(Application.persistentDataPath + "/money.txt"))
                        {

                            System.IO.File.Delete(Application.persistentDataPath + "/money.txt");

                        }
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/money.txt", true);
                        sw.WriteLine( string.Format("{0}", moneyEarned));
                        sw.Close();



                        counterOfLevelsAchivemend++;
                    }

                }
                else
                {
                    // Reached for an index above 8; it overwrites the format string, so locked
                    // panels shown afterwards carry this text with no price.
                    textForBuyMode = "Insufficient money";
                }
            }
        }

        else if ( GUI.Button(new Rect((w * 1.8f - w / 10), (h) * 1.7f, (w/5), (h/6)), raceGuiTexture))
        {
            LoadLevel.levelIndex = 2;
            Application.LoadLevel(1);
        }

        // Toggles the back menu; OpenOrCloseMenu also resets the controls flag and the trigger's
        // menu.
        if (GUI.Button(new Rect(w / 10, (h) * 1.7f, w / 5, h / 6), backGuiTexture))
        {
            OpenOrCloseMenu(MenuObjectBack);
        }

        // The previous and the next car, wrapping round.
        if (GUI.Button(new Rect(w / 10, h * 0.9f, w / 5, h / 6), "<"))
        {
            // Adding the length before subtracting keeps the operand non-negative: with 9 cars, 0
            // goes to (0 + 9 - 1) % 9 = 8, and from 8 the next arrow gives 9 % 9 = 0. An empty
            // spawnObjects makes the modulo divide by zero.
            ShowCar((currentSelectedCar + spawnObjects.Length - 1) % spawnObjects.Length);
        }
        if (GUI.Button(new Rect(w * 1.8f - (w / 10), h * 0.9f, w / 5, h / 6), ">"))
        {
            ShowCar((currentSelectedCar + 1) % spawnObjects.Length);
        }
        	// Assigning null makes later GUI calls use Unity's default skin.
        	GUI.skin = null;
    }

    public virtual void WriteToFileCars(string nameOfCar)
    {
        // Appends one name per line, creating the file if absent; readCars must run afterwards for
        // OnGUI to see the change.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(Application.persistentDataPath + "/levels.txt", true);
        sw.WriteLine(nameOfCar);
        sw.Close();
    }
    public virtual void OpenOrCloseMenu(MenuWindow MenuObj)
    {
        // A missing menu is skipped, but the controls flag and enabledTrigger.menu are reset
        // either way, so enabledTrigger must be set.
        if (MenuObj)
            MenuObj.enabled = !MenuObj.enabled;
        isControlsShown = false;

        enabledTrigger.menu.enabled = false;

    }


}
