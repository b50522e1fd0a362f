// Stand-in for the BepInEx mod loader: called members only.
using System;
using UnityEngine;

namespace BepInEx;

public class BaseUnityPlugin : MonoBehaviour { }

public class BepInPlugin(string guid, string name, string version) : Attribute { }

public class BepInDependency(string guid, BepInDependency.DependencyFlags flags) : Attribute
{
  public enum DependencyFlags { HardDependency }
}
