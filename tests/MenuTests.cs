/*
 * Drives the menu scene through Juego's helpers and checks by assertion several behaviours: the
 * save's round trip through PlayerPrefs, the timed reward, the point spends, level and weapon
 * unlocks read from the save, and the sound, tutorial, background and scene buttons. Each test
 * begins with Cargar, which wipes PlayerPrefs, writes the given save, fixes the random seed and
 * runs one frame, so a test starts from its own save rather than from the one left by the test
 * before. Points that a button changes reach the stored save only once Save, Guardar or the action
 * itself writes them, so several tests read Guardado both before and after.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

public class MenuTests
{
    [Fact]
    public void ProgressIsSavedAndReadBackUntilDestroySave()
    {
        Cargar("Menu");
        var save = Buscar<SaveLoad>("SaveLoad");
        // With no save in PlayerPrefs the menu starts at 400 points.
        Assert.Equal(400, save.Progress.SupporPoints);
        save.Progress.SupporPoints = 325;
        save.Progress.UnlockLevels = 2;
        save.Save();

        // A bare Boot keeps PlayerPrefs, so the second menu must read back the 325 and 2 that Save
        // wrote.
        Engine.Boot("Menu");
        Engine.Frame();
        save = Buscar<SaveLoad>("SaveLoad");
        Assert.Equal(325, save.Progress.SupporPoints);
        Assert.Equal(2, save.Progress.UnlockLevels);
        Assert.Equal("Support Points  325", Buscar<Admin>("Admin").SupportPoints.text);

        // After DestroySave a new boot falls back to the same 400 the empty start showed.
        save.DestroySave();
        Engine.Boot("Menu");
        Engine.Frame();
        Assert.Equal(400, Buscar<SaveLoad>("SaveLoad").Progress.SupporPoints);
    }

    [Fact]
    public void TheRewardOpensAtSixHundredTicksOrAfterTheClockAndPaysFifty()
    {
        // Partida stamps the claim time as now, so the button stays closed after 1.5 seconds, and
        // only the slider closing in on 600 opens it.
        Cargar("Menu", Partida(300));
        var admin = Buscar<Admin>("Admin");
        Assert.Equal("Support Points  300", admin.SupportPoints.text);
        Assert.Equal("Support Points  300", admin.SupportPoints2.text);
        Correr(1.5f);
        Assert.False(admin.BotonRecompensa.interactable);
        admin.SliderTiempo.value = 599;
        Correr(1);
        Assert.True(admin.BotonRecompensa.interactable);
        Assert.True(admin.BotonRecompensa2.interactable);

        // Claiming adds 50 (300 to 350), closes the button, resets the slider to 0 and writes the
        // points and today's day to the save at once.
        admin.Recompensa();
        Assert.Equal("Support Points  350", admin.SupportPoints.text);
        Assert.False(admin.BotonRecompensa.interactable);
        Assert.Equal(0, admin.SliderTiempo.value);
        Assert.Equal(350, Guardado().SupporPoints);
        Assert.Equal(DateTime.Now.Day, Guardado().Dias);

        // A claim two days ago opens the button at once.
        SaveLoad.SaveData antigua = Partida(300);
        // Moving the stored day back two days makes the last claim old enough that the button is
        // open right after loading.
        antigua.Dias -= 2;
        Cargar("Menu", antigua);
        Assert.True(Buscar<Admin>("Admin").BotonRecompensa.interactable);
    }

    [Fact]
    public void CompraSpendsTwoHundredWhichGuardarSaves()
    {
        Cargar("Menu", Partida(300));
        var admin = Buscar<Admin>("Admin");
        // Compra takes 200 from the shown points (300 to 100), but the save keeps 300 until
        // Guardar writes it.
        admin.Compra();
        Assert.Equal("Support Points  100", admin.SupportPoints2.text);
        Assert.Equal(300, Guardado().SupporPoints);
        admin.Guardar();
        Assert.Equal(100, Guardado().SupporPoints);
    }

    [Fact]
    public void TheVideoRewardGoesToTheLevelsAdministrador()
    {
        Nivel(Partida(100));
        // In a level the Admin named AdminVideo pays 50 into the Administrador's points (100 to
        // 150) and leaves the stored save at 100.
        Buscar<Admin>("AdminVideo").Recompensa();
        Assert.Equal(150, Buscar<Administrador>("Administrador").PuntosDeSoporte);
        Assert.Equal(100, Guardado().SupporPoints);
    }

    [Fact]
    public void SavedLevelsOpenAndOnlyAnUnlockedLevelLoads()
    {
        Cargar("Menu", Partida(niveles: 2));
        var unlocks = Buscar<Unlocks>("Unlocks");
        // UnlockLevels 2 shows only after half a second: at first just the first button is open,
        // and afterwards the first three are.
        Assert.True(unlocks.Buttons[0].interactable);
        Assert.False(unlocks.Buttons[1].interactable);
        Correr(0.5f);
        Assert.Equal(new[] { true, true, true, false }, unlocks.Buttons.Take(4).Select(b => b.interactable));

        Buscar<CambioNivel>("Nivel2").Lvl();
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Admin"));
        Buscar<CambioNivel>("Nivel1").Lvl();
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Administrador"));
    }

    [Fact]
    public void GuardarOnTheMenuKeepsTheSavedLevels()
    {
        // Guardar after the half-second load must keep the 2 unlocked levels.
        Cargar("Menu", Partida(niveles: 2));
        Correr(0.5f);
        Buscar<Admin>("Admin").Guardar();
        Assert.Equal(2, Guardado().UnlockLevels);
    }

    /// <summary>Fixes the draws so that the next Random.Range(0, 4) gives that weapon.</summary>
    static void Sacar(int arma)
    {
        // Tries seeds 0 to 999 and keeps the first whose first Range(0, 4) draw equals arma;
        // re-seeding with it makes the draw inside Compra land there. If no seed matches, First
        // throws.
        int semilla = Enumerable.Range(0, 1000).First(s =>
        {
            UnityEngine.Random.InitState(s);
            return UnityEngine.Random.Range(0, 4) == arma;
        });
        UnityEngine.Random.InitState(semilla);
    }

    [Fact]
    public void TheArsenalSellsARandomWeaponForTwoHundredPoints()
    {
        Cargar("Menu");
        Correr(1.1f);
        var arsenal = Buscar<Arsenal>("Arsenal");
        // A draw that lands on an unlocked weapon unlocks the first locked one instead.
        Sacar(0);
        arsenal.Compra();
        Assert.Equal(new[] { 1, 1, 0, 0 }, arsenal.DesbloqueoSoldado);
        Assert.True(arsenal.ArmasSoldado[1].activeSelf);
        Assert.True(arsenal.ImagenSeleccionDesbloqueo[1].activeSelf);
        Assert.Equal("Weapons Unlock", arsenal.Texto.text);
        Assert.Equal("Support Points  200", Buscar<Admin>("Admin").SupportPoints.text);
        Assert.Equal(new[] { 1, 1, 0, 0 }, Guardado().ArmasSoldadoGuardado);

        // Index 3 is still locked, so it is the one unlocked. With 0 points left, the third Compra
        // only shows "Insufficient SP".
        Sacar(3);
        arsenal.Compra();
        Assert.Equal(new[] { 1, 1, 0, 1 }, arsenal.DesbloqueoSoldado);
        Assert.Equal(3, Guardado().ArmasDesbloqueadas);

        arsenal.Compra();
        Assert.Equal("Insufficient SP", arsenal.Texto.text);
        Assert.Equal(new[] { 1, 1, 0, 1 }, arsenal.DesbloqueoSoldado);

        // The last locked weapon sells too, on a menu with one points label.
        Cargar("Menu", Partida(400, armas: new[] { 1, 1, 0, 1 }, desbloqueadas: 3));
        (Buscar<Admin>("Admin").SegundoBoton, Buscar<Admin>("Admin").SupportPoints2) = (false, null);
        Correr(1.1f);
        arsenal = Buscar<Arsenal>("Arsenal");
        arsenal.Compra();
        Assert.Equal(new[] { 1, 1, 1, 1 }, Guardado().ArmasSoldadoGuardado);
        Assert.Equal(200, Guardado().SupporPoints);
        // Once everything is unlocked, a buy reports it and spends nothing.
        arsenal.Compra();
        Assert.Equal("All Weapons Unlock", arsenal.Texto.text);
        Assert.Equal(200, Guardado().SupporPoints);
    }

    [Fact]
    public void TheSavedWeaponsShowAfterASecondAndTheSelectedOneIsCarried()
    {
        Cargar("Menu", Partida(armas: new[] { 1, 0, 1, 0 }, desbloqueadas: 2));
        var arsenal = Buscar<Arsenal>("Arsenal");
        // The saved weapons are not shown yet at 0.5 seconds; by 1.1 seconds the shown set matches
        // the save {1,0,1,0}.
        Correr(0.5f);
        Assert.True(arsenal.ArmasSoldado[1].activeSelf);
        Correr(0.6f);
        Assert.Equal(new[] { true, false, true, false }, arsenal.ArmasSoldado.Select(a => a.activeSelf));

        // Selecting Arma2 marks only index 2. After Guardar, a soldier deployed in level 1 carries
        // that weapon.
        Buscar<ArsenalBoton>("Arma2").SeleccionArmaSoldado();
        Assert.Equal(new[] { false, false, true, false }, arsenal.ImagenSeleccion.Select(a => a.activeSelf));
        Buscar<Admin>("Admin").Guardar();
        Buscar<CambioNivel>("Nivel1").Lvl();
        Engine.Frame();
        Buscar<Pausa>("Pausa").Comenzar();
        Soldado soldado = Desplegar();
        Engine.Frame();
        Assert.Equal(new[] { false, false, true, false }, soldado.Armas.Select(a => a.activeSelf));
    }

    [Fact]
    public void MenuControlsSoundTutorialBackgroundScenesAndQuit()
    {
        Cargar("Menu");
        var opciones = Buscar<Opciones>("Opciones");
        // SonidoOff mutes the listener and shows the ON button in place of the OFF one, and
        // SonidoOn reverses both.
        opciones.SonidoOff();
        Assert.Equal(0, AudioListener.volume);
        Assert.True(opciones.SonidoON.activeSelf);
        Assert.False(opciones.SonidoOFF.activeSelf);
        opciones.SonidoOn();
        Assert.Equal(1, AudioListener.volume);
        Assert.True(opciones.SonidoOFF.activeSelf);

        var tutorial = Buscar<Tutorial>("Tutorial");
        tutorial.Presion();
        Assert.All(tutorial.Anims, a => Assert.True(a.GetBool("Cancel")));
        var boton = Buscar<AnimacionBoton>("AnimacionBoton");
        boton.Press();
        Assert.True(boton.Anim.GetBool("Active"));
        Correr(11);
        // The background's offset follows Time.time divided by 55, compared to five decimals.
        Assert.Equal(Time.time / 55f, Buscar<Background>("Background").Background1.uvRect.x, 5);

        var antes = Buscar<Admin>("Admin");
        // Press sets timeScale back to 1 even from 0. After one frame the old Admin is destroyed
        // and a new Admin is found.
        Time.timeScale = 0;
        Buscar<CambioScena>("CambioScena").Press();
        Assert.Equal(1, Time.timeScale);
        Engine.Frame();
        Assert.False(antes);
        Assert.NotNull(GameObject.Find("Admin"));
        Buscar<CambioScena>("CambioScena").ExitApp();
        Assert.True(Engine.quit);

        // Cargando2 holds an Admin right after its first frame.
        Cargar("Cargando2");
        Assert.NotNull(GameObject.Find("Admin"));
    }
}
