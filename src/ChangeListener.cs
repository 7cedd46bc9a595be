/*
 * Callbacks ToggleButton calls when a click flips its state.
 */
using UnityEngine;

public abstract class ChangeListener
{
    public abstract void toggleOn();

    public abstract void toggleOff();
}
