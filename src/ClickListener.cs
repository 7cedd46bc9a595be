using UnityEngine;

/// <summary>
/// Abstract click callback; subclasses implement onClick.
/// </summary>
public abstract class ClickListener
{
    public abstract void onClick();
}
