// Replacement for Control Freak 2's CF2Input: there are no touch controls here, so it hands on to
// UnityEngine.Input.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKeyDown(KeyCode key) { return Input.GetKeyDown(key); }
    }
}
