// The engine's part and a player, not the game: starts the menu that Escenas lays out, runs frames on
// the stand-in of the engine (game time, no sleeping) and presses the buttons that a player presses,
// only while they are interactable. It prints what a player reads on screen as it changes; the
// scripts' own print() lines go to standard error.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<Text, string> leido = new Dictionary<Text, string>();
    static readonly HashSet<GameObject> zombis = new HashSet<GameObject>(), muertos = new HashSet<GameObject>();

    public static int Main()
    {
        Escenas.Registrar();
        Engine.Boot("Menu");
        Menu();
        Esperar("Administrador");
        Nivel();
        Esperar("Admin");
        Correr(1.5f);
        Console.WriteLine("Quit");
        Buscar<CambioScena>("CambioScena").ExitApp();
        return Engine.quit ? 0 : 1;
    }

    static void Menu()
    {
        Correr(1.5f);
        var admin = Buscar<Admin>("Admin");
        Pulsar(admin.BotonRecompensa, admin.Recompensa);
        var arsenal = Buscar<Arsenal>("Arsenal");
        Pulsar(Buscar<Button>("Comprar"), arsenal.Compra);
        Correr(0.1f);
        int arma = Array.FindLastIndex(arsenal.DesbloqueoSoldado, d => d == 1);
        Buscar<ArsenalBoton>("Arma" + arma).SeleccionArmaSoldado();
        Console.WriteLine("Weapon selected: " + arma);
        admin.Guardar();
        Pulsar(Buscar<Button>("Nivel1"), Buscar<CambioNivel>("Nivel1").Lvl);
    }

    static void Nivel()
    {
        Correr(0.1f);
        Pulsar(Buscar<Button>("BotonComienzo"), Buscar<Pausa>("Pausa").Comenzar);
        var admin = Buscar<Administrador>("Administrador");
        var rescate = Buscar<Rescate>("Rescate");
        var ingreso = Buscar<Ingreso>("Ingreso");
        var cargadores = Buscar<Cargadores>("Cargadores");
        var daño = Buscar<DañoMunicion>("DañoMunicion");
        var gameOver = Buscar<GameOver>("GameOver");
        for (int segundo = 1; rescate.VictoryText.text == "" && gameOver.GameOverTexto.text == ""; segundo++)
        {
            Correr(1);
            if (cargadores.NivelCargadores == 0 && admin.recursos >= cargadores.CostoNivel) cargadores.NuevoNivel();
            else if (daño.DañoMuniciones == 1 && admin.recursos >= daño.CostoNivel) daño.NuevoNivel();
            else if (ingreso.Nivel < 4 && admin.recursos >= ingreso.CostoNivel) ingreso.NuevoNivel();
            // Up to four soldiers, then the funds are saved for the upgrades.
            if (GameObject.FindGameObjectsWithTag("Player").Length < 4 || daño.DañoMuniciones > 1)
            {
                Pulsar(Buscar<Button>("BotonSoldado"), Buscar<GeneradorS>("GeneradorS").Pulsacion);
                Pulsar(Buscar<Button>("BotonAmetrallador"), Buscar<Generador2>("Generador2").Pulsacion);
                Pulsar(Buscar<Button>("BotonBazuca"), Buscar<Generador3>("Generador3").Pulsacion);
            }
            Pulsar(rescate.Boton, rescate.Press);
            if (segundo == 5) Pulsar(Buscar<Button>("BotonBarricada"), Buscar<Barricada>("Barricadas").GenerarBarricada);
            if (segundo == 10) Pulsar(Buscar<Button>("BotonTanque"), () =>
            {
                Buscar<GeneradorVehiculo>("GeneradorTanque").GenerarVehiculo();
                Buscar<MovimientoTanque>("Tanque").Tanque();
            });
            // Each vehicle opens fire once it has come (its arrival event).
            if (segundo == 12 && GameObject.Find("Tanque")) Buscar<Vehiculo>("Tanque").Activado();
            if (segundo == 15) Pulsar(Buscar<Button>("BotonApache"), () =>
            {
                Buscar<GeneradorVehiculo>("GeneradorApache").GenerarVehiculo();
                Buscar<MovimientoApache>("Apache").Helicoptero();
            });
            if (segundo == 18 && GameObject.Find("Apache")) Buscar<Vehiculo>("Apache").Activado();
            if (segundo == 20) Pulsar(Buscar<Button>("BotonZona1"), () =>
            {
                Buscar<AdminBotones>("AdminBotones").Btn1();
                Buscar<Camara>("Camara").Zona1();
            });
            if (segundo == 25) Pulsar(Buscar<Button>("BotonBase"), () =>
            {
                Buscar<AdminBotones>("AdminBotones").Base();
                Buscar<Camara>("Camara").Base();
            });
            // The level's timed event: a wave from the spawner.
            if (segundo == 30) Buscar<Spawner>("Spawner").Aparicion(10);
            if (segundo == 21 || segundo == 26) Console.WriteLine($"Camera at {Buscar<Camara>("Camara").transform.position}");
        }
        if (gameOver.GameOverTexto.text != "")
        {
            Esperar("Administrador");
            Correr(0.1f);
            Buscar<CambioScena>("SalirAlMenu").Press();
        }
    }

    /// <summary>Runs frames until the named object of the next scene is there.</summary>
    static void Esperar(string nombre)
    {
        GameObject antes = GameObject.Find(nombre);
        while (!(GameObject.Find(nombre) is GameObject g) || g == antes) Correr(Engine.Step);
    }

    static void Correr(float segundos)
    {
        for (int i = (int)Math.Round(segundos / Engine.Step); i > 0; i--)
        {
            Engine.Frame();
            Mostrar();
        }
    }

    /// <summary>Prints each text that changed, and each zombie that came or fell.</summary>
    static void Mostrar()
    {
        foreach (Text t in Escenas.Textos.Where(t => t && t.text != "" && (!leido.TryGetValue(t, out string antes) || antes != t.text)))
        {
            leido[t] = t.text;
            Console.WriteLine($"{t.gameObject.name}: {t.text}");
        }
        foreach (GameObject z in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            if (zombis.Add(z)) Console.WriteLine($"Zombie {z.name} comes in zone {Math.Round((-94.5f - z.transform.position.y) / 200) + 1}, wave {Buscar<AdminZonas>("AdminZonas").Oleada}");
            if (z.GetComponent<Enemigo>().salud <= 0 && muertos.Add(z)) Console.WriteLine($"Zombie killed ({muertos.Count} in all)");
        }
    }

    static T Buscar<T>(string nombre) => GameObject.Find(nombre).GetComponent<T>();

    static void Pulsar(Button boton, Action pulsacion)
    {
        if (boton.interactable) pulsacion();
    }
}
