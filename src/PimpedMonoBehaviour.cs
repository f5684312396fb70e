/*
 * Declares an empty abstract MonoBehaviour base class and attributes that attach metadata: group
 * names with optional help text, tooltip and hovertip strings, and two data-free markers for
 * properties. Each attribute only keeps its constructor arguments in readonly fields.
 */
using UnityEngine;
using System;

public abstract class PimpedMonoBehaviour : MonoBehaviour {
}

[AttributeUsage(AttributeTargets.Field)]
public class GroupAttribute : Attribute {
  public readonly string name;
  public readonly string tooltip;
  public GroupAttribute(string groupName) {
    name = groupName;
    // With the one-argument constructor the tooltip stays null, so any reader of it must handle
    // null.
    tooltip = null;
  }
  public GroupAttribute(string groupName, string helpText) {
    name = groupName;
    tooltip = helpText;
  } 
}

[AttributeUsage(AttributeTargets.Field | 
                AttributeTargets.Class)]
public class TooltipAttribute : Attribute {
  public readonly string tooltip;
  public TooltipAttribute(string tooltip) {
    this.tooltip = tooltip;
  }
}

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
public class HovertipAttribute : Attribute {
  public readonly string tooltip;
  public HovertipAttribute(string tooltip) {
    this.tooltip = tooltip;
  }
}
/// <summary>
/// Carries no data; only its presence on a property matters.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class GetSetHiddenAttribute : Attribute {}

[AttributeUsage(AttributeTargets.Property)]
public class GetSetVisibleAttribute : Attribute {}
