// Stand-in for the vehicle asset's car controller (vehicle physics, not rebuilt): src/ only finds it
// and reaches its Rigidbody; the example's drive command moves the car instead.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
}
