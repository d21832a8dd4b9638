using System;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the scenes that the example lays out, with a given save, and finds their parts.</summary>
public static class Juego
{
    static Juego() => Escenas.Registrar();

    /// <summary>A fresh start on the scene, with that save (none when null), fixed draws and one frame run.</summary>
    public static void Cargar(string escena, SaveLoad.SaveData save = null)
    {
        PlayerPrefs.DeleteAll();
        if (save != null) PlayerPrefs.SetString("Save", JsonUtility.ToJson(save));
        Input.touches = new Touch[0];
        UnityEngine.Random.InitState(7);
        Engine.Boot(escena);
        Engine.Frame();
    }

    /// <summary>Level 1, started, with no waves and no income unless a test turns them on.</summary>
    public static void Nivel(SaveLoad.SaveData save = null)
    {
        Cargar("Nivel1", save);
        Buscar<Pausa>("Pausa").Comenzar();
        Buscar<AdminZonas>("AdminZonas").enabled = false;
        Buscar<Ingreso>("Ingreso").enabled = false;
    }

    /// <summary>A save whose reward was claimed now.</summary>
    public static SaveLoad.SaveData Partida(int puntos = 400, int niveles = 0, int[] armas = null, int desbloqueadas = 1) =>
        new SaveLoad.SaveData
        {
            SupporPoints = puntos, UnlockLevels = niveles, ArmasSoldadoGuardado = armas ?? new[] { 1, 0, 0, 0 },
            ArmasDesbloqueadas = desbloqueadas, Dias = DateTime.Now.Day, Horas = DateTime.Now.Hour, Minutos = DateTime.Now.Minute
        };

    public static SaveLoad.SaveData Guardado() => JsonUtility.FromJson<SaveLoad.SaveData>(PlayerPrefs.GetString("Save"));

    public static T Buscar<T>(string nombre) => GameObject.Find(nombre).GetComponent<T>();

    /// <summary>Runs as many frames as make that much game time at timeScale 1.</summary>
    public static void Correr(float segundos)
    {
        for (int i = (int)Math.Round(segundos / Engine.Step); i > 0; i--) Engine.Frame();
    }

    /// <summary>A zombie of the waves (0 plain, 1 with a saw) in a zone's lane, facing the base.</summary>
    public static Enemigo Zombi(int tipo, float x, float velocidad = -0.03f, int zona = 0)
    {
        GameObject prefab = Buscar<AdminZonas>("AdminZonas").Enemigos[tipo];
        var z = UnityEngine.Object.Instantiate(prefab, new Vector3(x, Escenas.Carril(zona), 0), Quaternion.Euler(0, 180, 0)).GetComponent<Enemigo>();
        z.velocidad = velocidad;
        return z;
    }

    /// <summary>A rifleman from GeneradorS's next free slot.</summary>
    public static Soldado Desplegar()
    {
        Buscar<GeneradorS>("GeneradorS").Pulsacion();
        Engine.Frame();
        GameObject[] soldados = GameObject.FindGameObjectsWithTag("Player");
        return soldados[soldados.Length - 1].GetComponent<Soldado>();
    }
}
