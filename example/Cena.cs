/*
 * Builds the game's scene in code and plays it from one-line text commands. The constructor resets
 * Host, makes the player and the camera, puts each game script on its own object, and fills the
 * script's public fields by their type. It then hides the objects that start off and runs one
 * frame. Executar acts on Host by sending trigger messages, pressing keys or setting the slider,
 * runs frames of Passo seconds, and returns Mudancas. Mudancas compares a snapshot from Estado
 * with the one kept in antes, so each call reports only what changed since the previous call; the
 * first call reports everything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ProBuilder2.Common;
using ProBuilder2.Examples;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The game's one scene, built in code as the editor would have it, and the commands that play it.
/// </summary>
public class Cena
{
    /// <summary>
    /// Length of each frame in unscaled seconds; for example "wait 1" runs 1 / 0.02 = 50 frames.
    /// </summary>
    public const float Passo = 0.02f;
    /// <summary>
    /// Returned for an unknown command or bad arguments, in which case no frame runs.
    /// </summary>
    const string Uso = "commands: enter NAME, exit NAME, key E|Q|Space|Escape, mouse down|up, wait SECONDS, call NAME METHOD [TEXT], slider VALUE\n";
    readonly GameObject jogador, camera;
    /// <summary>
    /// Belongs to no object; every script field of type Slider gets this one instance, so "slider
    /// VALUE" reaches them all.
    /// </summary>
    readonly Slider barraVolume = new Slider();
    /// <summary>
    /// The previous snapshot, keyed by name, holding "+", "-" or a value's text.
    /// </summary>
    Dictionary<string, string> antes = new Dictionary<string, string>();

    /// <summary>Loads the scene and runs its first frame.</summary>
    public Cena()
    {
        // Clears the objects and engine globals so that a new Cena, as each test makes, starts
        // from an empty scene.
        Host.Reset();
        jogador = Obj("PlayerInicial");
        jogador.tag = "Player";
        // This collider is what enter and exit pass to the trigger methods.
        jogador.AddComponent<BoxCollider>();
        jogador.AddComponent<FirstPersonController>();
        // The MainCamera tag is what lets Camera.main find this camera.
        camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        var zoom = camera.AddComponent<zoom1>();
        // The Slider clamps to 0..1 and raises the event only when the value changes, so setting
        // the same value does not call sound.volume.
        barraVolume.onValueChanged += _ => Obj("sound").GetComponent<sound>().volume();
        // pegarLampadaOBJ first: it starts before pegarchave and pegarLampada turn its object off
        var scripts = new[] { typeof(pegarLampadaOBJ), typeof(ctrl), typeof(ColisoRsenha1), typeof(ColisoRsenha2), typeof(colisorfoto),
            typeof(pegarchave), typeof(pegarLampada), typeof(TrocaLamp), typeof(AtivarTarget), typeof(ativarInimigo1), typeof(ativarSon),
            typeof(ativarCirc), typeof(colisorFim), typeof(pause), typeof(sound), typeof(HueCube) };
        foreach (var tipo in scripts)
        {
            // Each script goes on the object named after its type, except the two named here. Obj
            // returns an existing object of that name, so a script whose object was already made
            // as a field value shares it.
            var objeto = Obj(tipo == typeof(TrocaLamp) ? "ColisorTrocarLampada" : tipo == typeof(pegarLampadaOBJ) ? "PegarLampada" : tipo.Name);
            // This collider is handed to the script's BoxCollider fields and is checked by enter
            // and exit.
            var colisor = objeto.AddComponent<BoxCollider>();
            var script = objeto.AddComponent(tipo);
            foreach (var campo in tipo.GetFields())
            {
                var t = campo.FieldType;
                // Types must match exactly; for example a GameObject field named Txt gets the
                // object Txt, made if absent, and fields of any other type keep their value.
                object valor = t == typeof(GameObject) ? Obj(campo.Name) : t == typeof(Transform) ? jogador.transform
                    : t == typeof(MonoBehaviour) ? zoom : t == typeof(BoxCollider) ? colisor : t == typeof(Slider) ? barraVolume : null;
                if (valor != null) campo.SetValue(script, valor);
            }
        }
        // These are hidden before the first frame, so Start runs with them already off.
        foreach (var nome in "CirculoIntro logo txtComecar PanelScuro CameraInicio portaAberta abrirGaveta enimigo ColisorTrocarLampada LampadaCanvas LampadaBoa Papel".Split(' '))
            Obj(nome).SetActive(false);
        // Runs Start and then Update for each enabled script on an active object.
        Host.Frame(Passo);
    }

    /// <summary>The scene's object of that name, made on first use.</summary>
    public GameObject Obj(string nome) => Host.Objects.Find(o => o.name == nome) ?? new GameObject(nome);

    /// <summary>Runs one command and its frames; returns what changed.</summary>
    public string Executar(string linha)
    {
        // Split into at most four parts so that the TEXT of call keeps its spaces; a blank line
        // returns "" without running a frame.
        var partes = linha.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0) return "";
        // Every command except wait runs a single frame.
        int quadros = 1;
        // Set only by key, so that the key can be released after this command's frames.
        KeyCode? tecla = null;
        try
        {
            switch (partes[0])
            {
                case "enter":
                case "exit":
                    // Single throws if there is no object of that name, or more than one, and the
                    // catch below turns that into Uso. The message is sent only while the player,
                    // the target and its collider are all on; for example, during the intro the
                    // player is off and enter does nothing.
                    var alvo = Host.Objects.Single(o => o.name == partes[1]);
                    if (jogador.activeSelf && alvo.activeSelf && alvo.GetComponent<Collider>().enabled)
                        alvo.SendMessage(partes[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", jogador.GetComponent<Collider>());
                    break;
                case "key":
                    // Case is ignored, so "key e" works. The key stays held through this command's
                    // frames, and its down event is seen only in the first of them.
                    Host.Press((tecla = Enum.Parse<KeyCode>(partes[1], true)).Value);
                    break;
                case "mouse":
                    // The right button stays held until "mouse up".
                    if (partes[1] == "down") Host.Press(KeyCode.Mouse1);
                    else if (partes[1] == "up") Host.Release(KeyCode.Mouse1);
                    else return Uso;
                    break;
                case "wait":
                    // For example, wait 1.9 gives 95 frames, while wait 0.001 rounds to 0 and runs
                    // 1 frame. Invariant culture makes "0.5" parse in any locale.
                    quadros = Math.Max(1, (int)Math.Round(float.Parse(partes[1], CultureInfo.InvariantCulture) / Passo));
                    break;
                case "call":
                    // TEXT reaches only methods that take a parameter; with no METHOD, partes[2]
                    // throws and the command returns Uso.
                    Host.Objects.Single(o => o.name == partes[1]).SendMessage(partes[2], partes.Length > 3 ? partes[3] : null);
                    break;
                case "slider":
                    barraVolume.value = float.Parse(partes[1], CultureInfo.InvariantCulture);
                    break;
                default:
                    return Uso;
            }
        }
        catch (Exception e) when (e is FormatException or ArgumentException or IndexOutOfRangeException or InvalidOperationException)
        {
            return Uso;
        }
        // Stops early once the game has asked to quit.
        for (int i = 0; i < quadros && !Host.QuitRequested; i++) Host.Frame(Passo);
        // Released after the frames, so the key's up event falls in the next command's first
        // frame.
        if (tecla != null) Host.Release(tecla.Value);
        return Mudancas();
    }

    /// <summary>What changed since the last call: +name on, -name off or gone, and the globals' new values.</summary>
    public string Mudancas()
    {
        var agora = Estado();
        var saida = new StringBuilder();
        // New keys and changed keys are printed: on and off as "+name" and "-name", and other
        // values as "name = value".
        foreach (var (chave, valor) in agora)
            if (!antes.TryGetValue(chave, out var velho) || velho != valor)
                saida.AppendLine(valor is "+" or "-" ? valor + chave : chave + " = " + valor);
        // A key that has disappeared, such as that of a destroyed object, prints as "-name".
        foreach (var chave in antes.Keys.Except(agora.Keys)) saida.AppendLine("-" + chave);
        if (Host.QuitRequested) saida.AppendLine("quit");
        antes = agora;
        return saida.ToString();
    }

    static string Liga(bool ligado) => ligado ? "+" : "-";

    /// <summary>
    /// Two objects with the same name write to the same keys, and the later one wins.
    /// </summary>
    Dictionary<string, string> Estado()
    {
        var estado = new Dictionary<string, string>();
        foreach (var objeto in Host.Objects)
        {
            estado[objeto.name] = Liga(objeto.activeSelf);
            foreach (var componente in objeto.GetComponents<Component>())
                if (componente is Behaviour or Collider)
                    estado[objeto.name + "." + componente.GetType().Name] = Liga(componente is Behaviour b ? b.enabled : ((Collider)componente).enabled);
            var pb = objeto.GetComponent<pb_Object>();
            for (int i = 0; pb != null && i < pb.sharedIndices.Length; i++)
                estado[$"{objeto.name} corner {i}"] = string.Join(" ", pb.sharedIndices[i].array.Select(j => pb.colors[j]).Distinct());
        }
        estado["Time.timeScale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
        estado["AudioListener.volume"] = AudioListener.volume.ToString(CultureInfo.InvariantCulture);
        estado["AudioListener.pause"] = Liga(AudioListener.pause);
        estado["Cursor.visible"] = Liga(Cursor.visible);
        estado["Cursor.lockState"] = Cursor.lockState.ToString();
        // Rounded to whole degrees, so gradual zoom steps show only when the rounded value
        // changes.
        estado["Camera.fieldOfView"] = Math.Round(camera.GetComponent<Camera>().fieldOfView).ToString(CultureInfo.InvariantCulture);
        return estado;
    }
}
