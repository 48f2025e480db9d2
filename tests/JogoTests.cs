/*
 * Checks the example's Game scene end to end. The constructor builds the scene through Cenas and
 * runs one frame. Each test then drives the axis, jumps and frame count through Cenas and asserts
 * on positions, texts, animator flags and Mundo.cena. Console output goes into a StringWriter, so
 * sounds are counted from the "som: " lines that the AudioSource stub prints. Mundo and Input are
 * static and shared, so each test relies on the constructor reloading the scene and setting the
 * axis back to 0.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

//cada teste monta a cena com o codigo do example e roda quadros
public class JogoTests
{
    readonly System.IO.StringWriter saida = new();

    public JogoTests()
    {
        Console.SetOut(saida);
        Cenas.Iniciar("Game");
        // One frame of 0.02 s, so every Start runs and the cat is already spawned before the test
        // body.
        Cenas.Segurar(0, 0.02f);
    }

    /// <summary>
    /// Counts every printed line for that clip since the test began, so the count is cumulative
    /// within a test.
    /// </summary>
    int Tocou(string som) => Regex.Matches(saida.ToString(), "som: " + som + "\n").Count;
    static float Alfa(GameObject checklist) => checklist.GetComponent<SpriteRenderer>().color.a;

    [Fact]
    public void BotoesTrocamDeCena()
    {
        Cenas.Iniciar("Menu");
        Cenas.Botao(b => b.Jogar());
        Assert.Equal("Game", Mundo.cena);
        Cenas.Iniciar("GameOver");
        Cenas.Botao(b => b.IrMenu());
        Assert.Equal("Menu", Mundo.cena);
    }

    [Fact]
    public void RatoCorreEViraParaOLadoQueCorre()
    {
        var rato = Cenas.Achar<Rato>().transform;
        var animator = rato.GetComponent<Animator>();
        Cenas.Segurar(1, 0.5f);
        // The expected 2.5 is speed 5 from Montar times 0.5 s, that is 25 frames of 0.02 s.
        Assert.Equal(2.5f, rato.position.x, 2);
        Assert.Equal(1, rato.localScale.x);
        Assert.True(animator.GetBool("isRunning"));
        Cenas.Segurar(-1, 0.1f);
        Assert.Equal(-1, rato.localScale.x);
        Cenas.Segurar(0, 0.1f);
        Assert.False(animator.GetBool("isRunning"));
    }

    [Fact]
    public void RatoPulaSoNoChao()
    {
        var rato = Cenas.Achar<Rato>().transform;
        var animator = rato.GetComponent<Animator>();
        Cenas.Pular();
        Cenas.Segurar(0, 0.1f);
        Assert.True(rato.position.y > 1);
        Assert.False(animator.GetBool("isGrounded"));
        Cenas.Pular();
        Assert.Equal(1, Tocou("jumpSound"));
        Cenas.Segurar(0, 2);
        // Exactly 0.5 because landing snaps the rato onto the ground top at 0 plus half its
        // height.
        Assert.Equal(0.5f, rato.position.y);
        Assert.True(animator.GetBool("isGrounded"));
    }

    [Fact]
    public void RatoColetaOsQueijos()
    {
        var gc = Cenas.Achar<GameController>();
        // 3 s at speed 5 reaches about x 15, beyond the last cheese at 10.9.
        Cenas.Segurar(1, 3);
        Assert.Equal(100, gc.cheesesAmount);
        Assert.Equal("Queijos Coletados: 100/100", gc.cheeseAmountTxt.text);
        Assert.Equal(100, Tocou("cheeseSound"));
        Assert.DoesNotContain(Mundo.objetos, o => o.tag == "cheese");
    }

    [Fact]
    public void EsconderijoApareceComOsQueijosELevaAVitoria()
    {
        var gc = Cenas.Achar<GameController>();
        Assert.Equal(0.5f, Alfa(gc.checklistQueijo));
        Assert.Equal(0.5f, Alfa(gc.checkListEsconderijo));
        Cenas.Segurar(1, 1);
        Assert.False(gc.esconderijo.activeSelf);
        Cenas.Segurar(1, 2);
        Assert.Equal(1, Alfa(gc.checklistQueijo));
        Assert.True(gc.esconderijo.activeSelf);
        Cenas.Segurar(-1, 4);
        Assert.Equal(1, Alfa(gc.checkListEsconderijo));
        Cenas.Segurar(0, 0.5f);
        Assert.Equal("Game", Mundo.cena);
        Cenas.Segurar(0, 0.2f);
        // The scene change lags: the scene is still Game after 0.5 more seconds and is GameWin
        // after 0.2 s more.
        Assert.Equal("GameWin", Mundo.cena);
    }

    [Fact]
    public void CameraSegueORatoAteOLimite()
    {
        Cenas.Segurar(1, 2);
        Assert.InRange(Camera.main.transform.position.x, 9, 10);
        Cenas.Segurar(-1, 4);
        Assert.InRange(Camera.main.transform.position.x, -0.5f, 0);
    }

    [Fact]
    public void ContagemRegressivaLevaAoGameOverNoZero()
    {
        var texto = Cenas.Achar<CountDown>().countDownTxt;
        Assert.Equal("Time: 2:30", texto.text);
        Cenas.Segurar(0, 1);
        Assert.Equal("Time: 2:29", texto.text);
        // The clock starts at 2:30, which is 150 s. The constructor's frame plus 1 s plus 148.8 s
        // is 149.82 s, still short of zero, and 0.2 s more passes it.
        Cenas.Segurar(0, 148.8f);
        Assert.Equal("Game", Mundo.cena);
        Cenas.Segurar(0, 0.2f);
        Assert.Equal("GameOver", Mundo.cena);
    }

    [Fact]
    public void SpawnPoeUmaCopiaDoGato()
    {
        var gato = Cenas.Achar<Gato>();
        Assert.Equal(25, gato.transform.position.x);
        // The scene cat is the Instantiate copy. The prefab was removed from Mundo.objetos, so
        // Achar cannot return it.
        Assert.NotSame(Cenas.Achar<SpawnGato>().gatoPrefab, gato.gameObject);
    }

    [Fact]
    public void GatoViraNasParedesEAlerta()
    {
        var gato = Cenas.Achar<Gato>();
        Cenas.Segurar(0, 2);
        // Either wall is 4.25 units from x 25 before the boxes overlap (5 minus half widths 0.5
        // and 0.25). That takes about 2.1 s at speed 2, so there is no alert at 2 s and one by 2.5
        // s.
        Assert.Equal(0, Tocou("alerta"));
        Cenas.Segurar(0, 0.5f);
        Assert.Equal(-2, gato.speed);
        Assert.Equal(-1, gato.transform.localScale.x);
        Assert.Equal(1, Tocou("alerta"));
        Cenas.Segurar(0, 0.6f);
        Assert.Equal(2, Tocou("alerta"));
        Cenas.Segurar(0, 4);
        Assert.Equal(2, gato.speed);
        Assert.Equal(3, Tocou("alerta"));
    }

    [Theory]
    [InlineData(-3, 3)]
    [InlineData(3, -3)]
    public void GatoPegaORatoECorreParaOLadoDeOndeEleVeio(float x, float lado)
    {
        var gato = Cenas.Achar<Gato>();
        // The cat is put 3 units to one side of the rato at x 0, with speed -x, so it heads toward
        // it.
        gato.transform.position = new Vector3(x, 0.5f, 0);
        gato.speed = -x;
        Cenas.Segurar(0, 1);
        Assert.Null(Cenas.Achar<Rato>());
        Assert.Equal(1, Tocou("attackGato"));
        Assert.Equal(lado, gato.speed);
        Assert.True(gato.GetComponent<Animator>().GetBool("isGatoComRatoBoca"));
        Cenas.Segurar(0, 1.1f);
        Assert.Equal("Game", Mundo.cena);
        Cenas.Segurar(0, 0.2f);
        Assert.Equal("GameOver", Mundo.cena);
    }

    [Fact]
    public void SoundManagerTocaOsQuatroSons()
    {
        foreach (var som in new[] { "jumpSound", "cheeseSound", "attackGato", "alerta" })
        {
            Cenas.Achar<SoundManager>().PlaySound(som);
            Assert.Equal(1, Tocou(som));
        }
    }
}
