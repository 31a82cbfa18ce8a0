using UnityEngine;

/// <summary>
/// An opponent car; startCars resets it after putting it back at its start pose.
/// </summary>
public class AICar_Script : MonoBehaviour {

    /// <summary>
    /// Stops the car, so it starts again from rest.
    /// </summary>
    public void Reset () {
        Rigidbody body = GetComponent<Rigidbody>();
        body.velocity = Vector3.zero;
        body.angularVelocity = Vector3.zero;
    }
}
