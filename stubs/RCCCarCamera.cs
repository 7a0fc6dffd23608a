// Stand-in for the vehicle asset's follow camera (not rebuilt): src/ only switches it on and off.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour {
}
