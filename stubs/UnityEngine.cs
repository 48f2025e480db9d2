// Substituto simples do Unity, nao o Unity: apenas os membros que os scripts chamam.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal bool destruido;
    public string name { get; set; }

    //verdadeiro quando existe e nao foi destruido
    public static implicit operator bool(Object o) => o != null && !o.destruido;

    public static Object FindObjectOfType(Type type) => Mundo.Ativos<Component>().FirstOrDefault(type.IsInstanceOfType);

    //copia o objeto com copias dos seus componentes
    public static GameObject Instantiate(GameObject original)
    {
        // Only this object's components are copied, shallowly. No child objects are copied, and
        // the copy is active even if the original is not. Copied scripts keep their started flag,
        // so the copy of a started script gets no Start. Unity copies children and the active
        // state and runs Start on the clone.
        var copia = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copia.componentes = original.componentes.Select(c => c.Copiar(copia)).ToList();
        return copia;
    }

    //destroi no fim do quadro
    public static void Destroy(Object obj) => Mundo.destruir.Add((GameObject)obj);
}

public class GameObject : Object
{
    internal List<Component> componentes = new();
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Mundo.objetos.Add(this);
    }

    public Transform transform => (Transform)componentes[0];
    public GameObject gameObject => this;
    public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        componentes.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component Copiar(GameObject dono)
    {
        var c = (Component)MemberwiseClone();
        c.gameObject = dono;
        return c;
    }
}

public class MonoBehaviour : Component
{
    internal bool iniciado;

    public void StartCoroutine(string methodName) => Mundo.Rodar(this, (IEnumerator)Mundo.Chamar(this, methodName));
    public void Invoke(string methodName, float time) => Mundo.tarefas.Add((this, Mundo.quadro + Mundo.Quadros(time), Chamada(methodName)));

    IEnumerator Chamada(string methodName)
    {
        Mundo.Chamar(this, methodName);
        yield break;
    }
}

public class Transform : Component
{
    Vector3 local;
    public Transform parent;
    public Vector3 localScale = new Vector3(1, 1, 1);

    //o filho acompanha o pai
    public Vector3 position
    {
        // Only the parent's position is added and its scale is ignored, unlike Unity, where the
        // parent's scale also scales the child's offset.
        get => parent ? new Vector3(parent.position.x + local.x, parent.position.y + local.y, parent.position.z + local.z) : local;
        set => local = parent ? new Vector3(value.x - parent.position.x, value.y - parent.position.y, value.z - parent.position.z) : value;
    }
}

public class Camera : Component
{
    public static Camera main => Mundo.Ativos<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    internal Vector2 forca;
    public void AddForce(Vector2 force) => forca = new Vector2(forca.x + force.x, forca.y + force.y);
}

public class Animator : Component
{
    Dictionary<string, bool> bools = new();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
    public Vector2 size;
}

public class Collision2D
{
    public GameObject gameObject;
}

public static class Physics2D
{
    /// <summary>
    /// Only BoxCollider2D is tested here, while Unity's query can hit any Collider2D shape.
    /// </summary>
    public static Collider2D OverlapCircle(Vector2 point, float radius) => Mundo.Ativos<BoxCollider2D>().FirstOrDefault(c =>
        Math.Pow(Math.Max(Math.Abs(point.x - c.transform.position.x) - c.size.x / 2, 0), 2)
        + Math.Pow(Math.Max(Math.Abs(point.y - c.transform.position.y) - c.size.y / 2, 0), 2) <= radius * radius);
}

public static class Input
{
    //definidos pelo example
    public static float horizontal;
    public static bool jump;

    public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : 0;
    public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && jump;
}

public class WaitForSeconds
{
    public float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Resources
{
    //procura um arquivo com esse nome em Resources/ ao lado do programa
    public static T Load<T>(string path) where T : Object, new() =>
        Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").Length > 0 ? new T { name = path } : null;
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("som: " + clip.name);
}

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}
