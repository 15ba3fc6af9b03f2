using UnityEngine;

/// <summary>
/// The engine's part for a results screen: loads its objects and script, draws a frame and presses
/// the mouse on an object. The start and the tests join the screens through it.
/// </summary>
public static class Engine
{
    // Viewport position of each object that the screens find: no two buttons overlap, and none is at
    // the centre of the screen.
    static readonly (string name, float x, float y)[] places =
    {
        ("title", 0.25f, 0.82f), ("box", 0f, 0f), ("leader", 0.05f, 0.85f), ("achvmnt", 0.85f, 0.85f),
        ("fbShare", 0.05f, 0.05f), ("retry", 0.25f, 0.05f), ("homeBtn", 0.45f, 0.05f),
        ("nextlevel", 0.6f, 0.05f), ("next", 0.83f, 0.05f),
        ("textBox1", 0.07f, 0.64f), ("textBox2", 0.07f, 0.58f), ("textBox3", 0.07f, 0.52f),
        ("textBox4", 0.07f, 0.46f), ("textBox5", 0.07f, 0.4f),
        ("scoreBox1", 0.72f, 0.64f), ("scoreBox2", 0.72f, 0.58f), ("scoreBox3", 0.72f, 0.52f),
        ("scoreBox4", 0.72f, 0.46f), ("scoreBox5", 0.72f, 0.4f),
    };

    static GameObject screen;

    /// <summary>Loads the scene of Level_complete or Level_failed and sends its script Start.</summary>
    public static MonoBehaviour Load(string name)
    {
        Application.LoadLevel(name);
        foreach (var (objectName, x, y) in places)
        {
            new GameObject(objectName).AddComponent<GUITexture>().transform.position = new Vector3(x, y, 0);
        }
        var type = typeof(Level_complete).Assembly.GetType(name);
        screen = new GameObject(name);
        var script = (MonoBehaviour)screen.AddComponent(type);
        // As the scene's inspector does.
        type.GetField("guiskin").SetValue(script, new GUISkin());
        type.GetField("f").SetValue(script, new Font());
        screen.SendMessage("Start");
        return script;
    }

    public static void Frame() => screen.SendMessage("OnGUI");

    /// <summary>Presses the mouse at the centre of the named object; false when no such object is loaded.</summary>
    public static bool Press(string objectName)
    {
        var target = GameObject.Find(objectName)?.guiTexture;
        if (target == null)
        {
            return false;
        }
        var rect = target.GetScreenRect();
        Input.mousePosition = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
        Input.SetMouseButtonDown(true);
        screen.SendMessage("Update");
        Input.SetMouseButtonDown(false);
        return true;
    }
}
