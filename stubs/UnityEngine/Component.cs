// Stand-in for Unity's engine (UnityEngine): Component and Behaviour.
namespace UnityEngine
{
    /// <summary>
    /// Forwards each property, lookup and message to the game object it is attached to.
    /// </summary>
    public class Component : Object
    {
        internal GameObject gameObjectOwner;

        public GameObject gameObject { get { return gameObjectOwner; } }
        public Transform transform { get { return gameObjectOwner.transform; } }
        public override string name { get { return gameObjectOwner.name; } set { gameObjectOwner.name = value; } }
        public string tag { get { return gameObjectOwner.tag; } set { gameObjectOwner.tag = value; } }
        public bool CompareTag(string t) { return gameObjectOwner.tag == t; }

        public T GetComponent<T>() { return gameObjectOwner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObjectOwner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObjectOwner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObjectOwner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectOwner.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObjectOwner.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { gameObjectOwner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObjectOwner.SendMessage(methodName, value); }
        public void BroadcastMessage(string methodName) { gameObjectOwner.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object value) { gameObjectOwner.BroadcastMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                // Enabling runs Awake once and then OnEnable; disabling calls nothing here, while
                // Unity sends OnDisable.
                if (value && gameObject.activeInHierarchy) EngineLoop.Awaken(this);
            }
        }

        public bool isActiveAndEnabled { get { return enabledField && !destroyed && gameObject.activeInHierarchy; } }
    }
}
