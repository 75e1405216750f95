// Stand-in for the Unity engine and its input system: only the members that the plug-ins and the
// host call. Coroutines step when the host calls MonoBehaviour.StepCoroutines once a frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
    }

    public class MonoBehaviour : Object
    {
        private static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>
        /// Runs the routine up to its first yield at once; the rest waits for the next frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        /// <summary>
        /// Resumes each running coroutine once, as a frame does.
        /// </summary>
        public static void StepCoroutines()
        {
            foreach (var routine in coroutines.ToArray())
            {
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            }
        }
    }
}

namespace UnityEngine.InputSystem
{
    public class PlayerInput
    {
        public InputActionAsset actions = new InputActionAsset();
    }

    public class InputActionAsset
    {
        private readonly Dictionary<string, InputAction> byName = new Dictionary<string, InputAction>();

        public InputAction FindAction(string actionName)
        {
            if (!byName.TryGetValue(actionName, out var action))
                byName[actionName] = action = new InputAction();
            return action;
        }
    }

    public class InputAction
    {
        /// <summary>
        /// Set by the host while the action's key is held.
        /// </summary>
        public bool pressed;

        public bool IsPressed() => pressed;
    }
}
