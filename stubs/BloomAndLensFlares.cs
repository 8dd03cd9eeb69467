// Stand-in for the BloomAndLensFlares image effect of Unity's Standard Assets: a behaviour that draws nothing,
// which src/ only turns on or off.
public class BloomAndLensFlares : UnityEngine.MonoBehaviour { }
