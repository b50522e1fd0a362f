// Stand-in for the Unity engine: called members only.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public class Object
  {
    public string name;
    /// <summary>
    /// This stub makes a shallow member copy, so a cloned GameObject shares its component list,
    /// whereas Unity clones the object and its components.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object => (T)original.Copy();
    internal virtual Object Copy() => (Object)MemberwiseClone();
  }

  public class GameObject : Object
  {
    readonly ArrayList components = [];
    public GameObject(string name) => this.name = name;

    public T AddComponent<T>() where T : Component, new()
    {
      var component = new T { gameObject = this };
      components.Add(component);
      typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
      return component;
    }

    /// <summary>
    /// This stub searches only the object's own components and ignores includeInactive, whereas
    /// Unity also searches child objects.
    /// </summary>
    public T[] GetComponentsInChildren<T>(bool includeInactive) => components.OfType<T>().ToArray();
    public T GetComponentInChildren<T>() => components.OfType<T>().FirstOrDefault();
  }

  public class Component : Object { public GameObject gameObject; }
  public class MonoBehaviour : Component { }
  public class Renderer : Component { }
  public class Texture : Object { }
  public class Sprite : Object { }
  public class Mesh : Object { }

  public struct Color { public static readonly Color white, yellow; }

  public class Material : Object
  {
    Hashtable properties = [];
    public void SetColor(string name, Color value) => properties[name] = value;
    public void SetFloat(string name, float value) => properties[name] = value;
    public void SetTexture(string name, Texture value) => properties[name] = value;
    public Texture GetTexture(string name) => properties[name] as Texture;
    internal override Object Copy() => new Material { name = name, properties = new(properties) };
  }

  public static class Resources
  {
    public static readonly Hashtable Assets = [];
    public static T Load<T>(string path) where T : Object => Assets[path] as T;
  }

  // Plain form: a line an asset, "Type name", then a material's textures.
  public class AssetBundle : Object
  {
    readonly Hashtable assets = [];

    public static AssetBundle LoadFromStream(Stream stream)
    {
      var bundle = new AssetBundle();
      foreach (var words in new StreamReader(stream).ReadToEnd().Trim().Split('\n').Select(line => line.Split(' ')))
      {
        var asset = (Object)Activator.CreateInstance(Type.GetType("UnityEngine." + words[0]));
        asset.name = words[1];
        foreach (var property in words.Skip(2))
          ((Material)asset).SetTexture(property, new Texture { name = asset.name + property });
        bundle.assets[asset.name] = asset;
      }
      return bundle;
    }

    public T LoadAsset<T>(string name) where T : Object => assets[name] as T;
  }
}

namespace UnityEngine.Rendering
{
  public enum ShadowCastingMode { On }
}
