/*
 * Immediate-mode GUI toggle drawn by calling draw inside OnGUI. It shows the on texture when on
 * and the off texture when off, falling back to the on texture if none was given. A click flips
 * isOn and then calls the matching listener method.
 */
using UnityEngine;

public class ToggleButton
{
    Texture on;
    Texture off;
    Rect bound;
    ChangeListener changeListener;
    /// <summary>
    /// Starts false. setChecked changes it without calling the listener.
    /// </summary>
    bool isOn;
    /// <summary>
    /// An empty GUIStyle draws only the texture, with no default button background.
    /// </summary>
    GUIStyle style = new GUIStyle();

    public ToggleButton(Texture on, Rect bound)
    {
        this.on = on;
        this.bound = bound;
    }

    public ToggleButton(Texture on, Texture off, Rect bound)
    {
        this.on = on;
        this.off = off;
        this.bound = bound;
    }

    public void setChangeListener(ChangeListener changeListener)
    {
        this.changeListener = changeListener;
    }

    public void setChecked(bool isOn)
    {
        this.isOn = isOn;
    }

    public void draw()
    {
        // Both branches flip state and call toggleOn; they differ only in which texture is drawn.
        if (!isOn)
        {
            if (off != null)
            {
                if (GUI.Button(bound, off, style))
                {
                    isOn = true;
                    if (changeListener != null)
                    {
                        changeListener.toggleOn();
                    }
                }
            }
            else
            {
                if (GUI.Button(bound, on, style))
                {
                    isOn = true;
                    if (changeListener != null)
                    {
                        changeListener.toggleOn();
                    }
                }
            }
        }
        else
        {
            if (GUI.Button(bound, on, style))
            {
                isOn = false;
                if (changeListener != null)
                {
                    changeListener.toggleOff();
                }
            }
        }
    }
}
