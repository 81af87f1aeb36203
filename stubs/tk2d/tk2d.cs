// Stand-in for 2D Toolkit's button, sprite and text mesh: only the members the game's scripts call.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public float targetScale = 1f;
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
    public Vector3 scale { get; set; } = new Vector3(1, 1, 1);

    /// <summary>The name of the sprite last set.</summary>
    public string spriteName { get; private set; }

    public void SetSprite(string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;

    public void Commit() { }
}
