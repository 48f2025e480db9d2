// Faz a parte do Unity: monta as cenas em codigo e roda o loop com comandos digitados.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Cenas.Iniciar("Menu");
Console.WriteLine(Cenas.Estado());
string[] eixos = { "direita", "parado", "esquerda" };
// The loop ends when ReadLine returns null at end of input. The line is trimmed, so exact-match
// commands tolerate surrounding spaces.
while (Console.ReadLine()?.Trim() is string linha)
{
    string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Both button commands run a frame even when no MudarCena exists, as in the Game scene.
    if (linha == "jogar") Cenas.Botao(b => b.Jogar());
    else if (linha == "menu") Cenas.Botao(b => b.IrMenu());
    else if (linha == "pular") Cenas.Pular();
    else if (p.Length == 2 && Array.IndexOf(eixos, p[0]) >= 0 && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s))
        Cenas.Segurar(1 - Array.IndexOf(eixos, p[0]), s);
    else
    {
        Console.WriteLine("comandos: jogar | menu | direita S | esquerda S | parado S | pular");
        continue;
    }
    Console.WriteLine(Cenas.Estado());
}

public static class Cenas
{
    public static void Iniciar(string cena)
    {
        // The builder is set before loading because Carregar calls montar at once. Every later
        // scene change from Mundo.Quadro goes through it too.
        Mundo.montar = Montar;
        Mundo.Carregar(cena);
    }

    public static T Achar<T>() where T : Component => UnityEngine.Object.FindObjectOfType(typeof(T)) as T;

    //aperta um botao da cena e roda um quadro
    public static void Botao(Action<MudarCena> clique)
    {
        var botoes = Achar<MudarCena>();
        // The frame after the click lets a requested scene change take effect; the tests check
        // Mundo.cena right after this call.
        if (botoes) clique(botoes);
        Mundo.Quadro();
    }

    //segura o eixo Horizontal por alguns segundos de jogo
    public static void Segurar(float eixo, float segundos)
    {
        Input.horizontal = eixo;
        // 0.5 s gives 25 frames of 0.02 s; the axis stays set after return.
        for (int i = 0; i < Math.Round(segundos / Mundo.passo); i++) Mundo.Quadro();
    }

    public static void Pular()
    {
        Input.jump = true;
        Mundo.Quadro();
        // Reset after one frame, so the jump button reads as pressed in just that frame.
        Input.jump = false;
    }

    public static string Estado()
    {
        var gc = Achar<GameController>();
        var cd = Achar<CountDown>();
        // The fields are scene, countdown text, cheese text, rato x y, gato x y, camera x and
        // hideout state. Each missing object shows "-", as in the menu scenes.
        return Mundo.cena + " | " + (cd ? cd.countDownTxt.text : "-") + " | " + (gc ? gc.cheeseAmountTxt.text : "-")
            + " | rato " + Posicao(Achar<Rato>()) + " | gato " + Posicao(Achar<Gato>()) + " | camera " + (Camera.main ? Camera.main.transform.position.x.ToString("0.00") : "-")
            + " | esconderijo " + (gc && gc.esconderijo.activeSelf ? "visivel" : "oculto");
    }

    static string Posicao(Component c) => c ? c.transform.position.x.ToString("0.00") + " " + c.transform.position.y.ToString("0.00") : "-";

    static void Montar(string cena)
    {
        //Menu, GameOver e GameWin tem apenas os botoes
        if (cena != "Game")
        {
            new GameObject("Botoes").AddComponent<MudarCena>();
            return;
        }
        // The ground spans x -10 to 40 with its top at y 0, so the rato, 1 high at y 0.5, starts
        // resting on it.
        Caixa("Chao", 15, -0.5f, 50, 1, false, "Untagged");

        var rato = Caixa("Rato", 0, 0.5f, 1, 1, false, "Player");
        rato.AddComponent<Rigidbody2D>();
        rato.AddComponent<Animator>();
        var groundCheck = new GameObject("groundCheck").transform;
        groundCheck.parent = rato.transform;
        // Set after parenting, so the offset is kept relative to the rato: world y -0.03 is just
        // below its bottom edge at 0.
        groundCheck.position = new Vector3(0, -0.03f, 0);
        var r = rato.AddComponent<Rato>();
        r.speed = 5;
        r.jumpForce = 300;
        r.groundCheck = groundCheck;

        // A row of 100 trigger cheeses from x 1 to 10.9, 0.1 apart, on the rato's path to the
        // right.
        for (int i = 0; i < 100; i++) Caixa("Queijo", 1 + i * 0.1f, 0.5f, 0.2f, 0.2f, true, "cheese");
        var esconderijo = Caixa("Esconderijo", -4, 0.5f, 1, 1, true, "esconderijo");
        // Mundo.Ativos skips inactive objects, so the hideout takes no frames or contacts until it
        // is activated.
        esconderijo.SetActive(false);

        //prefab do gato, fora da cena
        var gato = Caixa("Gato", 0, 0.5f, 1, 1, false, "gato");
        // Removed so the prefab gets no frames or physics; the GameObject constructor adds any
        // Instantiate copy back to the scene.
        Mundo.objetos.Remove(gato);
        gato.AddComponent<Rigidbody2D>();
        gato.AddComponent<Animator>();
        gato.AddComponent<Gato>().speed = 2;
        var spawn = new GameObject("SpawnGato");
        spawn.transform.position = new Vector3(25, 0.5f, 0);
        spawn.AddComponent<SpawnGato>().gatoPrefab = gato;
        Caixa("ParedeEsquerda", 20, 1, 0.5f, 2, false, "wallEsquerda");
        Caixa("ParedeDireita", 30, 1, 0.5f, 2, false, "wallDireita");

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 2, -10);
        camera.AddComponent<Camera>();

        var gc = new GameObject("GameController").AddComponent<GameController>();
        // The left limit stays at the default position x 0; the right one is moved to x 30.
        gc.limiteCamLeft = new GameObject("LimiteCamLeft").transform;
        gc.limiteCamRight = new GameObject("LimiteCamRight").transform;
        gc.limiteCamRight.position = new Vector3(30, 0, 0);
        gc.camSpeed = 0.1f;
        gc.cheeseAmountTxt = new GameObject("QueijosTxt").AddComponent<Text>();
        gc.checklistQueijo = new GameObject("ChecklistQueijo");
        gc.checklistQueijo.AddComponent<SpriteRenderer>();
        gc.checkListEsconderijo = new GameObject("ChecklistEsconderijo");
        gc.checkListEsconderijo.AddComponent<SpriteRenderer>();
        gc.esconderijo = esconderijo;

        var som = new GameObject("SoundManager");
        som.AddComponent<AudioSource>();
        som.AddComponent<SoundManager>();
        new GameObject("CountDown").AddComponent<CountDown>().countDownTxt = new GameObject("TimeTxt").AddComponent<Text>();
    }

    static GameObject Caixa(string nome, float x, float y, float largura, float altura, bool trigger, string tag)
    {
        var go = new GameObject(nome) { tag = tag };
        go.transform.position = new Vector3(x, y, 0);
        var col = go.AddComponent<BoxCollider2D>();
        col.size = new Vector2(largura, altura);
        col.isTrigger = trigger;
        return go;
    }
}
