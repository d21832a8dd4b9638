/*
 * Plays level 1 through Juego's Nivel helper, which starts the level with waves and income off,
 * and checks by assertion the frozen start, the funds and income upgrades, the loader and damage
 * upgrades, the soldier slots and cooldowns of the generators, the day's mutation and the camera's
 * moves. Tests switch back on only the parts they measure, and they set funds directly with
 * Descuento and aumento to sit just below or above a price. Waits go through Correr, so each one
 * stands for a count of fixed frames at timeScale 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Juego;

public class NivelTests
{
    [Fact]
    public void TheLevelOpensFrozenUntilComenzar()
    {
        Cargar("Nivel1");
        // The level loads with timeScale 0, so frames run while Time.time stays put until
        // Comenzar.
        Assert.Equal(0, Time.timeScale);
        float antes = Time.time;
        Correr(1);
        Assert.Equal(antes, Time.time);
        var pausa = Buscar<Pausa>("Pausa");
        pausa.Comenzar();
        Assert.Equal(1, Time.timeScale);
        Assert.False(pausa.BotonComienzo.activeSelf);
        Assert.True(pausa.Anim.GetBool("Comienzo"));
        pausa.DetenerT();
        Assert.Equal(0, Time.timeScale);
        pausa.ReanudarT();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FundsShowAndIngresoPaysEachInterval()
    {
        Nivel(Partida(120));
        var admin = Buscar<Administrador>("Administrador");
        // Funds start at 300 whatever the save holds, while PuntosS shows the save's 120 points.
        Assert.Equal("300", admin.fondos.text);
        Assert.Equal("120", admin.PuntosS.text);
        var ingreso = Buscar<Ingreso>("Ingreso");
        ingreso.enabled = true;
        // With income on, 3.5 seconds adds 30 to the 300.
        Correr(3.5f);
        Assert.Equal("330", admin.fondos.text);

        // The buy costs 50 (330 to 280), moves to level 2, prices the next at 65 and shortens the
        // interval to 0.94.
        ingreso.NuevoNivel();
        Assert.Equal("280", admin.fondos.text);
        Assert.Equal("Level  2", ingreso.AumentoTexto.text);
        Assert.Equal("Cost  65", ingreso.CostoNivelTexto.text);
        Assert.Equal(0.94f, ingreso.tiempo, 4);
    }

    [Fact]
    public void IngresoShortensTheIntervalUntilFourteenThenRaisesThePayAndHidesAtTwentyFour()
    {
        Nivel();
        var admin = Buscar<Administrador>("Administrador");
        var ingreso = Buscar<Ingreso>("Ingreso");
        // With 40 left, below the 50 price, the buy is refused: level 1 and funds 40 stay.
        admin.Descuento(260);
        ingreso.NuevoNivel();
        Assert.Equal(1, ingreso.Nivel);
        Assert.Equal(40, admin.recursos);

        admin.aumento(100000);
        // From level 13 the buy keeps the cost at 65. From level 14 the interval stays at 0.94
        // while the pay rises from 10 to 11 and the cost jumps to 815.
        ingreso.Nivel = 13;
        ingreso.NuevoNivel();
        Assert.Equal((14, 10, 65), (ingreso.Nivel, ingreso.Valor, ingreso.CostoNivel));
        Assert.Equal(0.94f, ingreso.tiempo, 4);
        ingreso.NuevoNivel();
        Assert.Equal((15, 11, 815), (ingreso.Nivel, ingreso.Valor, ingreso.CostoNivel));
        Assert.Equal(0.94f, ingreso.tiempo, 4);

        // A buy at level 24 hides the button.
        ingreso.Nivel = 24;
        ingreso.NuevoNivel();
        Assert.False(ingreso.Boton.activeSelf);
    }

    [Fact]
    public void UpgradesCostFiveHundredMoreEachLevelAndReachLaterSoldiersAndBullets()
    {
        Nivel();
        var admin = Buscar<Administrador>("Administrador");
        var cargadores = Buscar<Cargadores>("Cargadores");
        var daño = Buscar<DañoMunicion>("DañoMunicion");
        // 150 pays for neither upgrade, so loaders stay 0, damage stays 1 and funds stay 150.
        admin.Descuento(150);
        cargadores.NuevoNivel();
        daño.NuevoNivel();
        Assert.Equal((0, 1f, 150), (cargadores.NivelCargadores, daño.DañoMuniciones, admin.recursos));

        // At 500 both upgrades are paid, leaving 100, and each next price shows 700.
        admin.aumento(350);
        cargadores.NuevoNivel();
        daño.NuevoNivel();
        Assert.Equal("Loaders  1", cargadores.CargadoresTexto.text);
        Assert.Equal("Cost  700", cargadores.CostoNivelTexto.text);
        Assert.Equal("Bullets Dmg  x 1.5", daño.DañoTexto.text);
        Assert.Equal("Cost  700", daño.CostoNivelTexto.text);
        Assert.Equal("100", admin.fondos.text);

        // A still zombie with 1000 health faces a soldier deployed after the upgrades. The soldier
        // starts with 3 loaders, and its damage over 5 seconds comes in multiples of 15.
        Enemigo zombi = Zombi(0, 12, velocidad: 0);
        zombi.salud = 1000;
        Soldado soldado = Desplegar();
        Engine.Frame();
        Assert.Equal(3, soldado.Cargadores);
        Correr(5);
        Assert.True(zombi.salud < 1000);
        Assert.Equal(0, (1000 - zombi.salud) % 15);
    }

    [Fact]
    public void APressSpendsAndFillsTheFirstFreeSlotThenWaitsForTheCooldown()
    {
        Nivel();
        var generador = Buscar<GeneradorS>("GeneradorS");
        var admin = Buscar<Administrador>("Administrador");
        // The first press fills slot 1 at x 1 in lane 0 and costs 100 (300 to 200).
        Soldado primero = Desplegar();
        Assert.Equal((1, "GeneradorS"), (primero.ValorDePosicion, primero.Generador));
        Assert.Equal(new Vector3(1, Escenas.Carril(0), 0).ToString(), primero.transform.position.ToString());
        Assert.Equal("200", admin.fondos.text);

        // A second press within the cooldown adds no soldier. After 2 seconds, slot 2 is filled in
        // lane 1 and funds fall to 100.
        generador.Pulsacion();
        Engine.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Correr(2);
        Soldado segundo = Desplegar();
        Assert.Equal(2, segundo.ValorDePosicion);
        Assert.Equal(Escenas.Carril(1), segundo.transform.position.y);
        Assert.Equal(100, admin.recursos);

        // The button's state follows the funds each frame: 50 is below the price, and 100 meets it
        // again.
        admin.Descuento(50);
        Engine.Frame();
        Assert.False(generador.Boton.interactable);
        admin.aumento(50);
        Engine.Frame();
        Assert.True(generador.Boton.interactable);

        // A death frees slot 1 and allows a press at once, which refills slot 1; the dead soldier
        // is gone within 3 seconds.
        primero.muerte();
        Assert.True(generador.Comprobador1);
        Assert.True(generador.permitido);
        Assert.Equal(1, Desplegar().ValorDePosicion);
        Correr(3);
        Assert.False(primero);
    }

    [Fact]
    public void TheLastSlotLocksUntilADeathAndFullSlotsSpendNothing()
    {
        Nivel();
        var admin = Buscar<Administrador>("Administrador");
        // Adding 10000 to the starting 300 lets every press pay, so only the slot rules limit the
        // placements.
        admin.aumento(10000);
        var generador2 = Buscar<Generador2>("Generador2");
        var generador3 = Buscar<Generador3>("Generador3");
        for (int i = 0; i < 3; i++)
        {
            generador2.Pulsacion();
            generador3.Pulsacion();
            Correr(2.1f);
        }
        Soldado[] soldados = GameObject.FindGameObjectsWithTag("Player").Select(g => g.GetComponent<Soldado>()).ToArray();
        Assert.Equal(new[] { 1, 2, 3 }, soldados.Where(s => s.EsMG).Select(s => s.ValorDePosicion));
        Assert.Equal(new[] { 1, 2 }, soldados.Where(s => s.EsRPG).Select(s => s.ValorDePosicion));
        // Only the five placed soldiers are charged: three MGs at 150 and two RPGs at 200.
        Assert.Equal(10300 - 3 * 150 - 2 * 200, admin.recursos);
        // With all three MG slots full, permitido stays off even after a further 2.1 seconds.
        Assert.False(generador2.permitido);
        Correr(2.1f);
        Assert.False(generador2.permitido);

        Soldado caido = soldados.First(s => s.EsMG && s.ValorDePosicion == 2);
        // Three hits kill the MG in slot 2, which frees slot 2 and sets permitido at once; the
        // next press refills it.
        for (int i = 0; i < 3; i++) caido.Daño();
        Assert.Equal((false, true, false, true), (generador2.Comprobador1, generador2.Comprobador2, generador2.Comprobador3, generador2.permitido));
        generador2.Pulsacion();
        Engine.Frame();
        Assert.False(generador2.Comprobador2);
        Correr(2.1f);
        int fondos = admin.recursos;
        // A press with every slot full charges nothing and clears permitido, which is on again 2.1
        // seconds later.
        generador2.Pulsacion();
        Engine.Frame();
        Assert.Equal(fondos, admin.recursos);
        Assert.False(generador2.permitido);
        Correr(2.1f);
        Assert.True(generador2.permitido);
    }

    [Fact]
    public void ANewDayRaisesTheMutation()
    {
        Nivel();
        var dia = Buscar<ControlDia>("ControlDia");
        // Day 2 begins between 59 and 61 seconds and sets a mutation of 1.5 on the value, the bar
        // and the animator.
        Correr(59);
        Assert.Equal("Day 1", dia.DiaText.text);
        Correr(2);
        Assert.Equal("Day 2", dia.DiaText.text);
        Assert.Equal("Day 2", dia.DiaText2.text);
        Assert.Equal(1.5f, dia.NivelDeMutacion);
        Assert.Equal(1.5f, dia.Barra.value);
        Assert.True(dia.DiaAnim.GetBool("Active"));
        // A zombie that comes now has its health scaled by the new mutation.
        Enemigo zombi = Zombi(0, 30);
        Engine.Frame();
        Assert.Equal(45, zombi.salud);
    }

    [Fact]
    public void TheCameraJumpsAfterItsTransitionStaysInBoundsAndFollowsADrag()
    {
        Nivel();
        var camara = Buscar<Camara>("Camara");
        var botones = Buscar<AdminBotones>("AdminBotones");
        // Before any move, the base and support buttons are disabled.
        Assert.False(botones.BotonBase.interactable);
        Assert.False(botones.BotonDeSoporte.interactable);

        botones.Btn1();
        camara.Zona1();
        Assert.Equal((true, false, true, true), (botones.BotonBase.interactable, botones.BotonZona1.interactable, botones.BotonZona2.interactable, botones.BotonDeSoporte.interactable));
        Assert.Equal((true, true, false), (botones.Boton1.activeSelf, botones.Boton1Support.activeSelf, botones.Boton2.activeSelf));
        // The camera keeps its y of 103.35 at 0.4 seconds and by 0.6 seconds has jumped to (9,
        // -94.5).
        Correr(0.4f);
        Assert.Equal(103.35f, camara.transform.position.y);
        Correr(0.2f);
        Assert.Equal((9f, -94.5f), (camara.transform.position.x, camara.transform.position.y));

        // A drag of -20 on x moves the camera the other way, from 9 to 19, in 0.1 seconds. A
        // further second of dragging leaves it at 24.
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-20, 0) } };
        Correr(0.1f);
        Assert.Equal(19, camara.transform.position.x, 3);
        Correr(1);
        Input.touches = new Touch[0];
        Engine.Frame();
        Assert.Equal(24, camara.transform.position.x);

        // Base with the support animator in Active2 sets that animator's Active flag, and the
        // camera returns to (16.5, 103.35) after 0.6 seconds.
        botones.BotonDeSoporteAnim.state = "Active2";
        botones.Base();
        camara.Base();
        Assert.True(botones.BotonDeSoporteAnim.GetBool("Active"));
        Assert.Equal((false, true, false), (botones.BotonBase.interactable, botones.BotonZona1.interactable, botones.BotonDeSoporte.interactable));
        Assert.False(botones.Boton1.activeSelf);
        Correr(0.6f);
        Assert.Equal((16.5f, 103.35f), (camara.transform.position.x, camara.transform.position.y));
    }
}
