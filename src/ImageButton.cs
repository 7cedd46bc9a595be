using UnityEngine;

/// <summary>
/// Immediate-mode GUI button with a normal and a pressed texture. draw must be called from OnGUI
/// every frame. A click calls the listener once.
/// </summary>
public class ImageButton
{
    Texture normal;
    Texture click;
    Rect bound;
    ClickListener clickListener;
    GUIStyle style = new GUIStyle();

    public ImageButton(Texture normal, Texture click, Rect bound)
    {
        this.normal = normal;
        this.click = click;
        this.bound = bound;
    }

    public void setClickListener(ClickListener clickListener)
    {
        this.clickListener = clickListener;
    }

    public void draw()
    {
        // The pressed texture shows while the finger is held on the button.
        bool isHeld = Input.GetMouseButton(0) && bound.Contains(Event.current.mousePosition);
        if (GUI.Button(bound, isHeld ? click : normal, style))
        {
            if (clickListener != null)
            {
                clickListener.onClick();
            }
        }
    }
}
