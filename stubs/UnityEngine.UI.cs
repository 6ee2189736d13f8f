// Stand-in for Unity's UI Slider, the type of GameManager.health; nothing draws it.
namespace UnityEngine.UI;

public class Slider : MonoBehaviour { }
