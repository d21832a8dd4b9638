/*
 * Plays fights on the lanes through Engine frames and checks their numbers: a soldier's walk,
 * fire, reloads and retreat; bullet and rocket damage, with and without passing through; a
 * zombie's walk, attack and death; the saw; the bought barricade; and the bought tank and
 * helicopter. Each test sets up a scene with the Juego helpers, places zombies with Zombi and
 * soldiers with Desplegar or Instantiate, runs time with Correr or Engine.Frame, then checks
 * health, positions, flags, sounds and support-point texts. Values set on a prefab's public
 * fields, such as probabilidadTraspaso, reach every copy made afterwards, since Instantiate copies
 * public fields.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Juego;

public class CombateTests
{
    [Fact]
    public void ASoldierWalksFiresReloadsRetreatsAndFreesItsSlot()
    {
        Nivel();
        // Speed 0 and 100000 health keep the zombie in place and alive, so the soldier's whole
        // cycle runs against it.
        Enemigo zombi = Zombi(0, 14, velocidad: 0);
        zombi.salud = 100000;
        Soldado soldado = Desplegar();
        Correr(1);
        Assert.True(soldado.Mover);
        Correr(1);
        float puesto = soldado.transform.position.x;
        // After 2 seconds the soldier stands at 1 + 0.05 × 75 = 4.75, checked to one decimal; it
        // is expected never to move past this again.
        Assert.Equal(1 + 0.05f * 75, puesto, 1);

        var peines = new HashSet<GameObject>();
        for (int i = 0; i < 2500 && soldado; i++)
        {
            Engine.Frame();
            // Copies get (Clone) added to their name; the set keeps distinct objects, so the 2
            // expected means two separate magazines appeared.
            if (GameObject.Find("Cargador(Clone)") is GameObject peine) peines.Add(peine);
            if (soldado) Assert.True(soldado.transform.position.x <= puesto + 0.001f);
        }
        Assert.Equal(2, peines.Count);
        Assert.False(soldado);
        // 31 hits of 10 each: 310 health taken before the soldier was gone.
        Assert.Equal(100000 - 31 * 10, zombi.salud);
        Assert.True(Buscar<GeneradorS>("GeneradorS").Comprobador1);
    }

    [Fact]
    public void BulletsAndRocketsHurtByDamageTimesTheAmmunitionLevelAndGoOnImpact()
    {
        Nivel(Partida(100));
        Buscar<Administrador>("Administrador").aumento(500);
        Buscar<DañoMunicion>("DañoMunicion").NuevoNivel();
        Rigidbody2D bala = Buscar<GeneradorS>("GeneradorS").soldado[0].GetComponent<Soldado>().proyectil[0];
        Rigidbody2D cohete = Buscar<Generador3>("Generador3").soldado[0].GetComponent<Soldado>().proyectil[0];
        // No roll passes probabilidadTraspaso of 1: both go on the first impact.
        bala.GetComponent<Proyectil>().probabilidadTraspaso = 1;
        cohete.GetComponent<ProyectilRPG>().probabilidadTraspaso = 1;
        Enemigo zombi = Zombi(0, 10, velocidad: 0);
        zombi.salud = 1000;
        Rigidbody2D disparo = Object.Instantiate(bala, new Vector3(7, Escenas.Carril(0), 0), Quaternion.identity);
        disparo.velocity = new Vector2(10, 0);
        Correr(0.5f);
        // At this ammunition level one bullet takes 15.
        Assert.Equal(985, zombi.salud);
        Assert.False(disparo);

        var rpg = Object.Instantiate(cohete, new Vector3(7, Escenas.Carril(0), 0), Quaternion.identity).GetComponent<ProyectilRPG>();
        rpg.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        Correr(0.5f);
        // And one rocket takes 75: 1000 - 15 - 75 = 925.
        Assert.Equal(925, zombi.salud);
        Assert.True(rpg.Impacto.isPlaying);
        Assert.False(rpg.Humo.isPlaying);
        Assert.False(rpg.GetComponent<Rigidbody2D>().simulated);
        Assert.False(rpg.Colisionador.enabled || rpg.Rerender.enabled);
        // The rocket stays, stopped and hidden, for up to 3 seconds after its impact before it is
        // destroyed.
        Correr(3);
        Assert.False(rpg);

        // On the barricade, an "Objeto", both are gone without hurting anything.
        Buscar<Barricada>("Barricadas").GenerarBarricada();
        disparo = Object.Instantiate(bala, new Vector3(1, Escenas.Carril(0), 0), Quaternion.identity);
        disparo.velocity = new Vector2(10, 0);
        rpg = Object.Instantiate(cohete, new Vector3(1, Escenas.Carril(0), 0), Quaternion.identity).GetComponent<ProyectilRPG>();
        rpg.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        Correr(0.5f);
        Assert.False(disparo);
        Assert.False(rpg.Colisionador.enabled);
        // Still 925: neither shot reached the zombie beyond the barricade.
        Assert.Equal(925, zombi.salud);

        // Every roll passes -1: both go on through a zombie, with two thirds of their damage.
        bala.GetComponent<Proyectil>().probabilidadTraspaso = -1;
        cohete.GetComponent<ProyectilRPG>().probabilidadTraspaso = -1;
        Enemigo segundo = Zombi(0, 12, velocidad: 0);
        segundo.salud = 1000;
        disparo = Object.Instantiate(bala, new Vector3(7, Escenas.Carril(0), 0), Quaternion.identity);
        disparo.velocity = new Vector2(10, 0);
        rpg = Object.Instantiate(cohete, new Vector3(7, Escenas.Carril(0), 0), Quaternion.identity).GetComponent<ProyectilRPG>();
        rpg.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
        Correr(0.7f);
        // First zombie: 15 from the bullet and 60 from the rocket; second: 10 and 40, two thirds
        // of each.
        Assert.Equal(925 - 15 - 60, zombi.salud);
        Assert.Equal(1000 - 10 - 40, segundo.salud);
    }

    [Fact]
    public void AZombieWalksStopsAtASoldierAttacksAndDies()
    {
        Nivel();
        Enemigo zombi = Zombi(0, 12);
        Soldado soldado = Desplegar();
        soldado.LongitudRay = 0;
        Correr(1);
        // 51 moves of 0.03 from x 12 give 10.47, checked to two decimals.
        Assert.Equal(12 - 0.03f * 51, zombi.transform.position.x, 2);
        Correr(3.5f);
        float parado = zombi.transform.position.x;
        Assert.Equal(0, zombi.velocidad);
        Assert.True(zombi.GetComponent<Animator>().GetBool("Quieto"));
        // Within 4.5 more seconds the zombie has stopped and the soldier's health is down to 2.
        Assert.Equal(2, soldado.salud);
        Correr(1);
        Assert.Equal(parado, zombi.transform.position.x);
        Correr(2);
        Assert.True(soldado.salud <= 0);
        Assert.False(soldado.enabled);
        Assert.True(Buscar<GeneradorS>("GeneradorS").Comprobador1);
        // With no soldier ahead, it walks on.
        Correr(0.1f);
        Assert.Equal(-0.03f, zombi.velocidad);

        // 30 damage kills it on the next frame: the script and its collider go off, then the
        // object is gone within 2.5 seconds.
        zombi.Salud(30);
        Engine.Frame();
        Assert.False(zombi.enabled || zombi.EnemigoCol.enabled);
        Assert.True(zombi.GetComponent<Animator>().GetBool("Muerte"));
        Correr(2.5f);
        Assert.False(zombi);
    }

    [Fact]
    public void ASoldierLeavingTheSawStopsTheCutAndTheNextOneStartsIt()
    {
        Nivel();
        Enemigo zombi = Zombi(1, 10, velocidad: 0);
        Sierra sierra = Buscar<Sierra>("Sierra");
        GameObject prefab = Buscar<GeneradorS>("GeneradorS").soldado[0];
        // A soldier at x 8 on lane 0 starts the saw against the zombie on lane 1.
        GameObject primero = Object.Instantiate(prefab, new Vector3(8, Escenas.Carril(0), 0), Quaternion.identity);
        Correr(0.1f);
        Assert.True(sierra.SierraCorte.isPlaying);
        Assert.True(zombi.SierraAnim.GetBool("Active"));
        Assert.True(zombi.AudioSierra.isPlaying && zombi.AudioSierra.loop);

        // Moved to x 3 the soldier no longer keeps the cut going; a second one at 8.5 starts it
        // again.
        primero.transform.position = new Vector3(3, Escenas.Carril(0), 0);
        Correr(0.1f);
        Assert.False(sierra.SierraCorte.isPlaying);
        Object.Instantiate(prefab, new Vector3(8.5f, Escenas.Carril(0), 0), Quaternion.identity);
        Correr(0.1f);
        Assert.True(sierra.SierraCorte.isPlaying);
    }

    [Fact]
    public void TheBarricadeIsBuiltOnceForSupportPointsAndFallsToTheSaw()
    {
        Nivel(Partida(20));
        var barricada = Buscar<Barricada>("Barricadas");
        barricada.GenerarBarricada();
        // 20 points are too few: the barricade stays hidden.
        Assert.False(barricada.barricada.activeSelf);

        Nivel(Partida(60));
        barricada = Buscar<Barricada>("Barricadas");
        var admin = Buscar<Administrador>("Administrador");
        barricada.GenerarBarricada();
        barricada.GenerarBarricada();
        Assert.True(barricada.barricada.activeSelf);
        // 60 - 25 = 35: the second call charges nothing, since the barricade is built once.
        Assert.Equal("35", admin.PuntosS.text);
        Assert.False(barricada.BotonSoporte.interactable);

        var bloqueo = barricada.barricada.GetComponent<Bloqueo>();
        Enemigo zombi = Zombi(1, 8);
        Correr(4);
        Assert.Equal(0, zombi.velocidad);
        Assert.True(Buscar<Sierra>("Sierra").SierrraCorteBloqueo.isPlaying);
        // The saw wears the barricade down; within 11 seconds it is out of health, its collider is
        // off and the zombie walks on.
        Assert.True(bloqueo.Salud < 5);
        Assert.True(bloqueo.GetComponent<Animator>().GetBool("Daño"));
        Correr(7);
        Assert.True(bloqueo.Salud <= 0);
        Assert.False(bloqueo.Colisionador.enabled);
        Assert.True(bloqueo.GetComponent<Animator>().GetBool("Destruido"));
        float x = zombi.transform.position.x;
        Correr(1);
        Assert.True(zombi.transform.position.x < x);
    }

    [Fact]
    public void VehiclesComeForSupportPointsHitWithTheirColliderAndLeaveOutOfAmmunition()
    {
        Nivel(Partida(110));
        var generador = Buscar<GeneradorVehiculo>("GeneradorTanque");
        Assert.True(generador.Boton.interactable);
        generador.GenerarVehiculo();
        var tanque = Buscar<Vehiculo>("Tanque");
        tanque.TanqueMovScript.Tanque();
        Engine.Frame();
        tanque.Activado();
        Enemigo zombi = Zombi(0, 10, velocidad: 0);
        Correr(0.9f);
        // Health 30 after 0.9 seconds, then -470 after 0.4 more: one hit of 500.
        Assert.Equal(30, zombi.salud);
        Correr(0.4f);
        Assert.Equal(-470, zombi.salud);
        // One shot used of the 5 that Activado restores later in this test.
        Assert.Equal(4, tanque.Municion);
        Assert.Equal(10, tanque.ColisionadorPos.position.x);
        Assert.True(tanque.Torreta.forward.x > 0.5f);
        // 110 - 50 = 60 support points left after buying the tank.
        Assert.Equal("60", Buscar<Administrador>("Administrador").PuntosS.text);

        tanque.Municion = 1;
        Zombi(0, 12, velocidad: 0);
        // With its last shot spent on the second zombie the tank leaves, its object set inactive.
        Correr(3);
        Assert.Equal(0, tanque.Municion);
        Assert.False(tanque.gameObject.activeSelf);
        tanque.Activado();
        Assert.Equal(5, tanque.Municion);
        // Bought again, it leaves again when its ammunition runs out.
        tanque.gameObject.SetActive(true);
        tanque.TanqueMovScript.Tanque();
        tanque.Municion = 0;
        Correr(2);
        Assert.False(tanque.gameObject.activeSelf);

        var apache = Buscar<GeneradorVehiculo>("GeneradorApache");
        apache.GenerarVehiculo();
        Engine.Frame();
        Assert.False(apache.Boton.interactable);
        var helicoptero = apache.Vehiculo.GetComponent<Vehiculo>();
        float alto = helicoptero.transform.position.y;
        helicoptero.ApacheMovScript.Helicoptero();
        // In 3 seconds the helicopter comes down by about 4.
        Correr(3);
        Assert.InRange(helicoptero.transform.position.y, alto - 4.2f, alto - 3.8f);
        helicoptero.Municion = 0;
        // Out of ammunition, it leaves within 2.5 seconds.
        Correr(2.5f);
        Assert.False(helicoptero.gameObject.activeSelf);
    }
}
