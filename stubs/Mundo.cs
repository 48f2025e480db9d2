// Substituto simples do Unity, nao o Unity: o loop do jogador e uma fisica minima, um quadro por vez com passo fixo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Mundo
{
    public const float passo = 0.02f;
    public static string cena;
    public static int quadro;
    //o example monta cada cena pelo nome
    public static Action<string> montar;
    public static List<GameObject> objetos = new();
    internal static string proximaCena;
    internal static List<GameObject> destruir = new();
    internal static List<(MonoBehaviour dono, int quando, IEnumerator rotina)> tarefas = new();
    static HashSet<(BoxCollider2D, BoxCollider2D)> contatos = new();

    public static List<T> Ativos<T>() => objetos.Where(o => o.activeSelf).SelectMany(o => o.componentes.OfType<T>()).ToList();
    internal static int Quadros(float segundos) => (int)MathF.Round(segundos / passo);

    //mensagens do Unity sao chamadas pelo nome, mesmo as privadas
    internal static object Chamar(MonoBehaviour b, string metodo, params object[] args) =>
        b.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

    internal static void Rodar(MonoBehaviour dono, IEnumerator rotina)
    {
        if (rotina.MoveNext()) tarefas.Add((dono, quadro + Quadros((rotina.Current as WaitForSeconds)?.seconds ?? 0), rotina));
    }

    public static void Carregar(string nome)
    {
        objetos.Clear();
        tarefas.Clear();
        contatos.Clear();
        cena = nome;
        montar(nome);
    }

    public static void Quadro()
    {
        foreach (var b in Ativos<MonoBehaviour>()) if (!b.iniciado) { b.iniciado = true; Chamar(b, "Start"); }
        foreach (var b in Ativos<MonoBehaviour>()) if (b.iniciado) Chamar(b, "Update");
        Fisica();
        foreach (var t in tarefas.Where(t => t.quando <= quadro).ToList())
        {
            tarefas.Remove(t);
            if (t.dono) Rodar(t.dono, t.rotina);
        }
        foreach (var b in Ativos<MonoBehaviour>()) if (b.iniciado) Chamar(b, "LateUpdate");
        foreach (var go in destruir)
        {
            objetos.Remove(go);
            go.destruido = true;
            foreach (var c in go.componentes) c.destruido = true;
        }
        destruir.Clear();
        quadro++;
        if (proximaCena != null) Carregar(proximaCena);
        proximaCena = null;
    }

    /// <summary>
    /// Runs once per frame after every Update, rather than in fixed steps before it as in Unity.
    /// The only contact it resolves is landing from above on a solid collider without a
    /// Rigidbody2D, so bodies pass through walls and each other where Unity would stop them.
    /// </summary>
    static void Fisica()
    {
        var cols = Ativos<BoxCollider2D>();
        var corpos = cols.Select(c => c.GetComponent<Rigidbody2D>()).ToList();
        for (int i = 0; i < cols.Count; i++)
        {
            var rb = corpos[i];
            if (!rb) continue;
            Vector3 p = rb.transform.position;
            float baseAntes = p.y - cols[i].size.y / 2;
            rb.velocity = new Vector2(rb.velocity.x + rb.forca.x * passo, rb.velocity.y + (rb.forca.y - 9.81f) * passo);
            rb.forca = new Vector2(0, 0);
            rb.transform.position = new Vector3(p.x + rb.velocity.x * passo, p.y + rb.velocity.y * passo, p.z);
            //pousa em cima de um colisor solido sem Rigidbody2D (o chao)
            for (int k = 0; k < cols.Count; k++)
            {
                float topo = cols[k].transform.position.y + cols[k].size.y / 2;
                if (!corpos[k] && !cols[k].isTrigger && baseAntes >= topo && Sobrepoe(cols[i], cols[k]))
                {
                    rb.transform.position = new Vector3(rb.transform.position.x, topo + cols[i].size.y / 2, p.z);
                    rb.velocity = new Vector2(rb.velocity.x, 0);
                }
            }
        }
        //mensagens de entrada quando dois colisores comecam a se sobrepor
        for (int i = 0; i < cols.Count; i++)
            for (int j = i + 1; j < cols.Count; j++)
            {
                if (!corpos[i] && !corpos[j]) continue;
                // A pair that separates is dropped silently, with no OnTriggerExit2D or
                // OnCollisionExit2D, which Unity would send.
                if (!Sobrepoe(cols[i], cols[j])) contatos.Remove((cols[i], cols[j]));
                else if (contatos.Add((cols[i], cols[j])))
                {
                    Tocar(cols[i], cols[j]);
                    Tocar(cols[j], cols[i]);
                }
            }
    }

    static bool Sobrepoe(BoxCollider2D a, BoxCollider2D b)
    {
        Vector3 p = a.transform.position, q = b.transform.position;
        return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
    }

    static void Tocar(BoxCollider2D a, BoxCollider2D b)
    {
        bool trigger = a.isTrigger || b.isTrigger;
        object outro = trigger ? b : new Collision2D { gameObject = b.gameObject };
        foreach (var s in a.gameObject.componentes.OfType<MonoBehaviour>().ToList())
            Chamar(s, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", outro);
    }
}
