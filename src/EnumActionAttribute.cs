using System;
using UnityEngine;

/// <summary>
/// Marks a button method taking an int so the inspector offers the members of the given enum.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class EnumActionAttribute : PropertyAttribute
{
    public Type enumType;

    public EnumActionAttribute(Type enumType)
    {
        this.enumType = enumType;
    }
}
