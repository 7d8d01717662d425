// Stand-in for three of Unity's standard image-effect scripts: behaviours that can be switched on
// and off, drawing nothing.
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour { }
public class SSAOEffect : MonoBehaviour { }
public class AntialiasingAsPostEffect : MonoBehaviour { }
