using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Builds scene objects as the editor would: named objects in a hierarchy with their
    /// components; art is left out. Prefabs live under an inactive root, so they never run.
    /// </summary>
    public static class SceneKit
    {
        public static GameObject Make(string name, Transform parent = null, params Type[] components)
        {
            return Make(name, parent, Vector3.zero, components);
        }

        public static GameObject Make(string name, Transform parent, Vector3 localPosition, params Type[] components)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            go.transform.localPosition = localPosition;
            foreach (Type type in components) go.AddComponent(type);
            return go;
        }

        public static T Add<T>(string name, Transform parent) where T : Component
        {
            return Make(name, parent, typeof(T)).GetComponent<T>();
        }

        /// <summary>SettingsController with its four toggles and the sensitivity slider under panel.</summary>
        public static SettingsController Settings(Transform panel)
        {
            SettingsController settings = Add<SettingsController>("SettingsController", null);
            settings.musicToggle = Toggle("Music", panel, true);
            settings.soundToggle = Toggle("Sound", panel, true);
            settings.accelToggle = Toggle("Accelerometer", panel, false);
            settings.buttonsToggle = Toggle("Buttons", panel, true);
            settings.music = settings.sounds = settings.virtualInput = true;
            settings.sensivitySlider = Add<UISlider>("Sensitivity", panel);
            settings.sensivitySlider.value = 0.5f;
            panel.gameObject.AddComponent<ToggleGroup>().group = new[] { settings.accelToggle, settings.buttonsToggle };
            return settings;
        }

        static ToggleButton Toggle(string name, Transform parent, bool toggled)
        {
            ToggleButton toggle = Add<ToggleButton>(name, parent);
            toggle.toggled = toggled;
            toggle.stateOn = Label("On", toggle.transform, "on").gameObject;
            toggle.stateOff = Label("Off", toggle.transform, "off").gameObject;
            return toggle;
        }

        /// <summary>A click on go sends functionName to target, as a button wired in the editor.</summary>
        public static void Message(GameObject go, GameObject target, string functionName)
        {
            UIButtonMessage message = go.AddComponent<UIButtonMessage>();
            message.target = target;
            message.functionName = functionName;
        }

        public static GameObject Inactive(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        /// <summary>The inactive root that holds a scene's prefabs.</summary>
        public static Transform Prefabs()
        {
            return Inactive(Make("Prefabs")).transform;
        }

        public static UILabel Label(string name, Transform parent, string text = "")
        {
            UILabel label = Add<UILabel>(name, parent);
            label.text = text;
            return label;
        }

        /// <summary>A world-aligned box collider, a trigger or solid, on the given layer.</summary>
        public static BoxCollider Box(GameObject go, Vector3 size, int layer = 0, bool trigger = false)
        {
            BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
            box.size = size;
            box.isTrigger = trigger;
            go.layer = layer;
            return box;
        }
    }
}
