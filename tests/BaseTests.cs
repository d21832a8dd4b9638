/*
 * Drives the game frame by frame through Engine and checks the rules around the base by their
 * visible results: when waves come and how many zombies they bring, how long a spawner runs,
 * zombies reaching the base and the game-over screen, and rescues ending in victory. Each test
 * builds its scene with the Juego helpers brought in by using static, moves game time on with
 * Engine.Frame or Correr, then reads fields, texts, animator flags and saved progress. Contar and
 * the static vistos set work together, so the counts it returns are running totals until the set
 * is cleared.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Juego;

public class BaseTests
{
    /// <summary>
    /// A set, so an enemy seen over many frames counts once; destroyed enemies stay in it, which is
    /// how zombies that came and went are still counted.
    /// </summary>
    static readonly HashSet<GameObject> vistos = new HashSet<GameObject>();

    /// <summary>Runs frames and counts every zombie that came.</summary>
    static int Contar(float segundos)
    {
        // Runs frames until their count reaches segundos / Engine.Step, so a time that is not a
        // whole number of steps is rounded up by one frame.
        for (int i = 0; i < segundos / Engine.Step; i++)
        {
            Engine.Frame();
            vistos.UnionWith(GameObject.FindGameObjectsWithTag("Enemy"));
        }
        return vistos.Count;
    }

    [Fact]
    public void WavesGrowByTheStepAndTheSpawnerRunsForItsLength()
    {
        vistos.Clear();
        Cargar("Nivel1");
        Buscar<Pausa>("Pausa").Comenzar();
        var zonas = Buscar<AdminZonas>("AdminZonas");
        // Running totals: none in the first 4.9 seconds, 3 after 5 more, then 8 after 9 more, so
        // five zombies came in that last stretch.
        Assert.Equal(0, Contar(4.9f));
        Assert.False(zonas.Sirena.isPlaying);
        Assert.Equal(3, Contar(5));
        Assert.True(zonas.Sirena.isPlaying);
        Assert.Equal((1, 5), (zonas.Oleada, zonas.NumeroDeEnemigos));
        // Every zombie counted so far stands at the y of one of the zones.
        Assert.All(vistos, z => Assert.Contains(zonas.Zonas, zona => zona.position.y == z.transform.position.y));
        Assert.Contains(zonas.alertas, a => a.GetBool("Activo"));
        Assert.Equal(8, Contar(9));
        Assert.Equal(2, zonas.Oleada);

        vistos.Clear();
        Nivel();
        var spawner = Buscar<Spawner>("Spawner");
        Correr(3);
        spawner.Aparicion(3);
        Assert.Equal(2, Contar(4));
        Assert.True(spawner.Alert.activeSelf);
        // The total stays at 2 over 1.5 more seconds and the alert is hidden, so the spawner has
        // stopped.
        Assert.Equal(2, Contar(1.5f));
        Assert.False(spawner.Alert.activeSelf);
    }

    [Fact]
    public void TheBaseCountsZombiesLetsThemGoAndFallsAtTen()
    {
        Nivel(Partida(77));
        var gameOver = Buscar<GameOver>("GameOver");
        Enemigo zombi = Zombi(0, -1.5f);
        Soldado soldado = Desplegar();
        soldado.transform.position = new Vector3(-1.5f, Escenas.Carril(0), 0);
        Engine.Frame();
        Assert.False(zombi);
        Assert.False(soldado);
        Assert.True(Buscar<GeneradorS>("GeneradorS").Comprobador1);
        Assert.Equal("Zombies in Base  1", gameOver.EnemigosTexto.text);
        Correr(4.5f);
        Assert.Equal(1, gameOver.EnemigosEnBase);
        Correr(1);
        Assert.Equal("Zombies in Base  0", gameOver.EnemigosTexto.text);

        Buscar<Administrador>("Administrador").DescuentoSoporte(27);
        for (int i = 0; i < 10; i++) gameOver.EnemigoEnBase();
        Engine.Frame();
        Assert.Equal("Game Over!", gameOver.GameOverTexto.text);
        Assert.Equal("Time Survived  0Min", gameOver.TiempoDuracion.text);
        Assert.True(gameOver.MuerteSonido2.isPlaying && gameOver.MuerteSonido2.loop);
        // 50 is the 77 given to Partida less the 27 taken by DescuentoSoporte.
        Assert.Equal(50, Guardado().SupporPoints);
        // After 10 seconds this GameOver is destroyed, and the one found next starts with empty
        // text.
        Correr(10);
        Assert.False(gameOver);
        gameOver = Buscar<GameOver>("GameOver");
        Assert.Equal("", gameOver.GameOverTexto.text);

        // The next round counts its own time.
        Engine.Frame();
        Buscar<Pausa>("Pausa").Comenzar();
        Buscar<AdminZonas>("AdminZonas").enabled = false;
        // By the end of this run more than a minute of game time has passed since the test began
        // (4.5 + 1 + 10 + 50 seconds and some frames), so 0Min shows the time is taken from the
        // new round.
        Correr(50);
        for (int i = 0; i < 10; i++) gameOver.EnemigoEnBase();
        Engine.Frame();
        Assert.Equal("Time Survived  0Min", gameOver.TiempoDuracion.text);
    }

    [Fact]
    public void RescuesAddSurvivorsUntilVictoryWhichPaysSavesAndGoesBackToTheMenu()
    {
        Nivel(Partida(40, niveles: 4));
        var rescate = Buscar<Rescate>("Rescate");
        rescate.Segundos = 2;
        rescate.Press();
        Assert.False(rescate.Boton.interactable);
        Assert.True(rescate.Helicoptero.GetBool("Despegue"));
        Correr(1);
        Assert.Equal("Time Remaining  1", rescate.TiempoText.text);
        // Within 12.5 seconds of the press the rescue has ended: Salvados is between 10 and 19 and
        // shown, the button is back and Segundos is 120 again, with no victory yet.
        Correr(11.5f);
        Assert.Equal("Rescued  " + rescate.Salvados, rescate.SalvadosText.text);
        Assert.InRange(rescate.Salvados, 10, 19);
        Assert.True(rescate.Boton.interactable);
        Assert.Equal(120, rescate.Segundos);
        Assert.Equal("", rescate.VictoryText.text);

        rescate.Segundos = 2;
        rescate.Press();
        Correr(13);
        Assert.Equal("Victory", rescate.VictoryText.text);
        // 65 and 5 are the 40 and 4 given to Partida plus 25 points and one level.
        Assert.Equal((65, 5), (Guardado().SupporPoints, Guardado().UnlockLevels));
        Correr(10);
        Assert.NotNull(GameObject.Find("Admin"));

        // Unlocked levels stop at 17.
        Nivel(Partida(niveles: 17));
        // With Meta 0 the next frame brings the victory, yet the saved count stays 17.
        Buscar<Rescate>("Rescate").Meta = 0;
        Engine.Frame();
        Assert.Equal(17, Guardado().UnlockLevels);
    }

    [Fact]
    public void SmallBehavioursMagazineLifetimeProximityActivadorAndTheEmptyRay()
    {
        Nivel();
        Rigidbody2D peine = Object.Instantiate(Buscar<GeneradorS>("GeneradorS").soldado[0].GetComponent<Soldado>().Cargador, new Vector3(), Quaternion.identity);
        Correr(1.9f);
        Assert.True(peine);
        // The magazine lasts between 1.9 and 2.1 seconds.
        Correr(0.2f);
        Assert.False(peine);

        var prueba = Buscar<Prueba>("Prueba");
        Assert.True(prueba.prueba);
        GameObject.Find("Señal").transform.position = new Vector3(20, Escenas.Carril(0), 0);
        Engine.Frame();
        Assert.False(prueba.prueba);

        Soldado soldado = Desplegar();
        Buscar<AdminBotones>("AdminBotones").Btn1();
        Engine.Frame();
        // soldadoScript is private, so it is read through reflection.
        object hallado = typeof(Activador).GetField("soldadoScript", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Buscar<Activador>("Acciones1"));
        Assert.Same(soldado, hallado);

        var errores = new StringWriter();
        TextWriter antes = System.Console.Error;
        System.Console.SetError(errores);
        // MonoBehaviour.print writes to Console.Error, so capturing it shows whether any message
        // containing FisicaPrueba was printed; finally puts the old writer back even when Correr
        // throws.
        try { Correr(1); }
        finally { System.Console.SetError(antes); }
        Assert.DoesNotContain("FisicaPrueba", errores.ToString());
    }
}
