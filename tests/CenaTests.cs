/*
 * xUnit tests that build a fresh Cena for each test and drive it with the console commands. They
 * assert either on the sorted change lines or on whether objects are active. Parallel runs are off
 * because Host's scene, the engine globals and the code panels' static flags are shared by all
 * tests. Most tests first play through the intro with Jogador, because the player is inactive
 * until then.
 */
using System;
using System.Linq;
using ProBuilder2.Common;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Tests of the scene that example/ loads, driven by the same commands.</summary>
public class CenaTests
{
    readonly Cena cena;

    /// <summary>
    /// Host.Reset does not touch the panels' static code flags, so they are cleared here or a code
    /// entered in one test would carry over to the next.
    /// </summary>
    public CenaTests()
    {
        ColisoRsenha1.senha2 = false;
        ColisoRsenha2.senha1 = false;
        cena = new Cena();
    }

    /// <summary>Runs the commands and returns what they changed, sorted, on one line.</summary>
    string Run(params string[] comandos) => string.Join(" ", comandos
        .SelectMany(c => cena.Executar(c).Split('\n', StringSplitOptions.RemoveEmptyEntries)).Order(StringComparer.Ordinal));

    /// <summary>
    /// Obj makes a missing object, and new objects start active, so a name that was never created
    /// reads as on and is added to the scene.
    /// </summary>
    bool On(string nome) => cena.Obj(nome).activeSelf;

    /// <summary>The intro, until the player takes over.</summary>
    void Jogador() => Run("wait 32", "key Space", "wait 15");

    [Fact]
    public void IntroHandsOverToThePlayer()
    {
        // Right after the constructor's single frame, all of these are still off.
        Assert.False(On("senhas") || On("s1") || On("Ruido") || On("crash") || On("PlayerInicial"));
        Run("wait 5");
        Assert.True(On("CirculoIntro"));
        Run("wait 20");
        Assert.False(On("PaiIntro"));
        Run("wait 2");
        Assert.True(On("logo"));
        // The exact string shows that nothing else changed in those 5 s; the prompt appears about
        // 32 s into the game, which is why Jogador waits 32 s.
        Assert.Equal("+txtComecar", Run("wait 5"));
        // Key Space runs one frame of its own, so this covers 1.02 s.
        Assert.Equal("+PanelScuro", Run("key Space", "wait 1"));
        Assert.Equal("+CameraInicio -Panel", Run("wait 7"));
        // The player takes over 14 s after Space, which Jogador's "wait 15" covers.
        Assert.Equal("+PlayerInicial -CameraInicio", Run("wait 7"));
        Assert.Equal("+s1", Run("wait 70"));
        Assert.Equal("+senhas", Run("wait 8"));
        Assert.Equal("+Ruido", Run("wait 180"));
        Assert.Equal("+crash", Run("wait 10"));
    }

    [Fact]
    public void SpaceCountsOnlyOnceAndOnlyAfterThePrompt()
    {
        var cameraInicio = cena.Obj("CameraInicio");
        // A Space before the prompt does not bring up PanelScuro.
        Run("key Space", "wait 32");
        Assert.False(On("PanelScuro"));
        Run("key Space", "wait 20", "key Space", "wait 8");
        // The first accepted Space came about 32 s in. Had the second Space restarted the
        // sequence, CameraInicio would be on 8 s later, since it is on from 7 s to 14 s; it is
        // off, so the second press was ignored.
        Assert.False(cameraInicio.activeSelf);
    }

    [Fact]
    public void DoorOpensOnlyWithBothCodes()
    {
        // call skips the trigger checks, so the codes can be tried without playing the intro; one
        // code alone leaves the door shut.
        Run("call ColisoRsenha1 checkSenha 8245", "call ColisoRsenha1 Entrar");
        Assert.True(On("portafechada") && !On("portaAberta"));
        Run("call ColisoRsenha2 checkSenha 51217", "call ColisoRsenha2 Entrar");
        Assert.True(!On("portafechada") && On("portaAberta"));
    }

    [Fact]
    public void PanelsTakeTheCodeSetOnThem()
    {
        // Setting senha on the script instance replaces the expected code, so the default codes
        // now show the error objects.
        cena.Obj("ColisoRsenha1").GetComponent<ColisoRsenha1>().senha = "1111";
        cena.Obj("ColisoRsenha2").GetComponent<ColisoRsenha2>().senha = "2222";
        Run("call ColisoRsenha1 checkSenha 8245", "call ColisoRsenha1 Entrar", "call ColisoRsenha2 checkSenha 51217", "call ColisoRsenha2 Entrar");
        Assert.True(On("errado") && On("errado1") && !On("certo") && !On("certo1"));
        Run("call ColisoRsenha1 checkSenha 1111", "call ColisoRsenha1 Entrar", "call ColisoRsenha2 checkSenha 2222", "call ColisoRsenha2 Entrar");
        Assert.True(On("certo") && On("certo1") && On("portaAberta"));
    }

    [Theory]
    [InlineData("ColisoRsenha1", "8245", "certo")]
    [InlineData("ColisoRsenha2", "51217", "certo1")]
    public void CodePanel(string painel, string senha, string certo)
    {
        Jogador();
        Run("enter " + painel);
        // E inside the trigger opens the close-up: the cursor is shown, player control and zoom
        // are off, and Prancheta is hidden.
        Assert.Equal("+Cursor.visible +Txt +cameraOBJ -Camera.zoom1 -PlayerInicial.FirstPersonController -Prancheta", Run("key E"));
        Assert.Equal("+" + certo, Run($"call {painel} checkSenha {senha}", $"call {painel} Entrar"));
        // Q undoes each change made by E and also locks the cursor.
        Assert.Equal("+Camera.zoom1 +PlayerInicial.FirstPersonController +Prancheta -Cursor.visible -Txt -cameraOBJ Cursor.lockState = Locked", Run("key Q"));
        // After a correct code, leaving the trigger turns off the panel's own collider.
        Assert.Equal($"-{painel}.BoxCollider", Run("exit " + painel));
    }

    [Fact]
    public void WrongCodeShowsTheErrorAndLeavesThePanelUsable()
    {
        Jogador();
        // Q with no close-up open changes nothing.
        Assert.Equal("", Run("enter ColisoRsenha1", "key Q"));
        Run("key E");
        Assert.Equal("+errado", Run("call ColisoRsenha1 checkSenha 1234", "call ColisoRsenha1 Entrar"));
        // Leaving the trigger hides the error message.
        Assert.Equal("-errado", Run("exit ColisoRsenha1"));
    }

    [Fact]
    public void KeysOutsideATriggerDoNothing()
    {
        Jogador();
        Run("enter colisorfoto", "exit colisorfoto");
        // Once the player has left the trigger, E and Q do nothing.
        Assert.Equal("", Run("key E", "key Q"));
    }

    [Fact]
    public void PhotoCloseUp()
    {
        Jogador();
        Run("enter colisorfoto");
        Assert.Equal("+Txt +cameraOBJ -Camera.zoom1 -PlayerInicial.FirstPersonController -Prancheta", Run("key E"));
        Assert.Equal("+Camera.zoom1 +PlayerInicial.FirstPersonController +Prancheta -Txt -cameraOBJ", Run("key Q"));
    }

    [Fact]
    public void KeyPickup()
    {
        Jogador();
        Run("enter pegarchave");
        // Besides the close-up, picking up the key shows PegarLampada and hides
        // colisorGavetaFechada.
        Assert.Equal("+PegarLampada +Txt +cameraOBJ -Camera.zoom1 -PlayerInicial.FirstPersonController -Prancheta -colisorGavetaFechada", Run("key E"));
        Assert.Equal("+Camera.zoom1 +PlayerInicial.FirstPersonController +chaveCanvas -Txt -cameraOBJ -pegarchave.BoxCollider", Run("key Q"));
    }

    [Fact]
    public void Drawer()
    {
        Jogador();
        Run("enter pegarLampada");
        // E opens the drawer and turns off this trigger's collider, so the drawer opens only once.
        Assert.Equal("+abrirGaveta -DesativarGavetaStatic -pegarLampada.BoxCollider -txtKey", Run("key E"));
        // Together with the E frame, nothing has appeared 1.92 s after the press, but PegarLampada
        // shows by 2.02 s; the small tolerance in Host.Frame lets the sum of 0.02 s steps reach
        // the due time.
        Assert.Equal("", Run("wait 1.9"));
        Assert.Equal("+PegarLampada", Run("wait 0.1"));
    }

    [Fact]
    public void LampPickup()
    {
        Jogador();
        // The drawer must be open first, because PegarLampada stays inactive until then and enter
        // does nothing while it is inactive.
        Run("enter pegarLampada", "key E", "wait 2", "enter PegarLampada");
        Assert.Equal("+Txt +cameraOBJ -Camera.zoom1 -ColisorItem -PlayerInicial.FirstPersonController -Prancheta", Run("key E"));
        Assert.Equal("+Camera.zoom1 +ColisorTrocarLampada +LampadaCanvas +PlayerInicial.FirstPersonController -PegarLampada.BoxCollider -Txt -cameraOBJ", Run("key Q"));
    }

    [Fact]
    public void LampSwap()
    {
        Jogador();
        // Only after the lamp is picked up is ColisorTrocarLampada active, so the swap needs every
        // step in this order.
        Run("enter pegarLampada", "key E", "wait 2", "enter PegarLampada", "key E", "key Q", "enter ColisorTrocarLampada");
        Assert.Equal("+LampadaBoa +Papel -ColisorTRoca -LampadaRuim -TXT", Run("key E"));
    }

    [Theory]
    [InlineData("AtivarTarget", "+enimigo -colisor11 -target", "")]
    [InlineData("ativarInimigo1", "+Colisor +inimigo", "")]
    [InlineData("ativarSon", "+son", "")]
    [InlineData("ativarCirc", "+circulo", "-circulo")]
    public void Zone(string zona, string entrando, string saindo)
    {
        Jogador();
        Assert.Equal(entrando, Run("enter " + zona));
        // Only ativarCirc undoes its change when the player leaves; the others keep theirs even a
        // second later.
        Assert.Equal(saindo, Run("exit " + zona, "wait 1"));
    }

    [Fact]
    public void TheEnd()
    {
        Jogador();
        // With timeScale at 0, Time.deltaTime is 0 and waiting coroutines stop advancing, but
        // Update still runs, so Space is still read.
        Assert.Equal("+CanvasMGs +somFim -PlayerInicial.FirstPersonController -somDestivar Time.timeScale = 0", Run("enter colisorFim"));
        Assert.Equal("quit", Run("key Space"));
    }

    [Fact]
    public void PauseMenu()
    {
        Run("wait 5");
        // Escape pauses: time and audio stop, the cursor shows and player control is off; the
        // second Escape reverses each change and locks the cursor.
        Assert.Equal("+AudioListener.pause +Cursor.visible +tela -PlayerInicial.FirstPersonController Time.timeScale = 0", Run("key Escape"));
        Assert.Equal("+PlayerInicial.FirstPersonController -AudioListener.pause -Cursor.visible -tela Cursor.lockState = Locked Time.timeScale = 1", Run("key Escape"));
        Assert.Equal("quit", Run("call pause SairMenu"));
    }

    [Fact]
    public void VolumeFollowsTheSlider()
    {
        // Host.Reset sets the volume to 1, so this 0.5 comes from the first frame of the scripts.
        Assert.Equal(0.5f, AudioListener.volume);
        Run("slider 0.2");
        // The slider's change event reaches sound.volume through the handler set in Cena's
        // constructor.
        Assert.Equal(0.2f, AudioListener.volume);
    }

    [Fact]
    public void ZoomWithTheRightMouseButton()
    {
        Run("mouse down", "wait 2");
        // The field of view moves by Lerp, so it is rounded before comparing.
        Assert.Equal(35, Math.Round(Camera.main.fieldOfView));
        Run("mouse up", "wait 2");
        Assert.Equal(55, Math.Round(Camera.main.fieldOfView));
    }

    [Fact]
    public void ZoomIsIgnoredWhilePaused()
    {
        Run("wait 5", "key Escape", "mouse down", "key Escape", "wait 2");
        // The button's down event exists only in the paused frame in which it is pressed. Although
        // the button stays held after Escape, the view ends at 55, the same value it takes after
        // release.
        Assert.Equal(55, Math.Round(Camera.main.fieldOfView));
    }

    [Fact]
    public void HueCubeColoursEachCornerByHue()
    {
        // hues 0°, 45° … 315° at full saturation and value
        float[,] rgb = { { 1, 0, 0 }, { 1, .75f, 0 }, { .5f, 1, 0 }, { 0, 1, .25f }, { 0, 1, 1 }, { 0, .25f, 1 }, { .5f, 0, 1 }, { 1, 0, .75f } };
        // The scene must hold exactly one pb_Object.
        var pb = Host.Objects.Select(o => o.GetComponent<pb_Object>()).Single(p => p != null);
        // The cube's 24 vertices fall on 8 shared positions, and 3 faces meet at each.
        Assert.Equal(8, pb.sharedIndices.Length);
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(3, pb.sharedIndices[i].array.Length);
            // Every vertex at a corner carries that corner's colour with alpha 1, in the order of
            // sharedIndices.
            foreach (int j in pb.sharedIndices[i].array)
                Assert.Equal(new[] { rgb[i, 0], rgb[i, 1], rgb[i, 2], 1 }, new[] { pb.colors[j].r, pb.colors[j].g, pb.colors[j].b, pb.colors[j].a });
        }
    }
}
