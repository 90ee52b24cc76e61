// Stand-in for the ex2D sprite plug-in, a renderer that is not rebuilt: each sprite, font and border
// keeps what it would draw (frame, text, alpha) and prints it. Global namespace, as src/ uses it.
using UnityEngine;

// src/ names the namespaces ex2D and ex2D.Detail; a type makes them exist.
namespace ex2D.Detail
{
    internal static class Namespaces
    {
    }
}

public class exAtlas
{
}

public class exSprite : Renderer
{
    public Color color = new Color { a = 1f };
    public exAtlas atlas;
    public int frame;

    public void SetSprite(exAtlas atlas, int frame, bool resize)
    {
        this.atlas = atlas;
        this.frame = frame;
    }

    public override string ToString()
    {
        return "sprite frame " + this.frame + " alpha " + Engine.Number(this.color.a) + (this.enabled ? "" : " hidden");
    }
}

public class exSpriteFont : Renderer
{
    public string text = "";
    public Color topColor = new Color { a = 1f };
    public Color botColor = new Color { a = 1f };

    public override string ToString()
    {
        return "font \"" + this.text + "\" alpha " + Engine.Number(this.topColor.a) + (this.enabled ? "" : " hidden");
    }
}

public class exSpriteBorder : Renderer
{
    public Color color = new Color { a = 1f };

    public override string ToString()
    {
        return "border alpha " + Engine.Number(this.color.a);
    }
}
