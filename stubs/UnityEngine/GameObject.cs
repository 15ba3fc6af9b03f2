// Stand-in for the Unity engine (not rebuilt): the scene's objects and their components, only as the
// game's scripts and the start use them.
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        // The objects of the loaded scene; Application.LoadLevel empties it.
        internal static readonly List<GameObject> scene = new List<GameObject>();

        readonly List<Component> components = new List<Component>();

        public string name;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public GUITexture guiTexture => GetComponent<GUITexture>();

        public static GameObject Find(string name) => scene.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name on each script of this object, as the engine sends Start,
        // OnGUI and Update.
        public void SendMessage(string methodName)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Invoke(methodName, 0);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        // There is no frame clock: the method is called at once, whatever the delay.
        public void Invoke(string methodName, float time)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, null);
        }

        public static void print(object message) => Console.WriteLine(message);
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;

        // The position is in viewport units (0..1 of the screen), the inset in pixels.
        public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
    }

    public class GUIText : Component
    {
    }
}
