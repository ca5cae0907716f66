// Stand-in for the Unity engine's UI (UnityEngine.UI): a text and a button, with only the members
// that the game's scripts and the host call. Not Unity's code.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        // What the button calls, as wired in the inspector.
        public Action onClick;
    }
}
