// The engine's part, not the game: the scenes that the engine's scene files would hold, laid out in
// code once and registered with the stand-in's SceneManager. The example and the tests build them here.
// Costs, speeds, ranges and times are plain values that let a level be played in a few minutes; no art.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out each scene in code: every object is made with Objeto and its components' fields are
/// wired by hand. Engine.Load destroys the previous scene's objects, runs the build action, then
/// wakes the root objects, so every field set here is in place before any Awake runs.
/// </summary>
public static class Escenas
{
    /// <summary>The texts of the loaded scene, which a player reads.</summary>
    public static readonly List<Text> Textos = new List<Text>();

    /// <summary>
    /// Must run before Engine.Boot: Load looks the name up in the registered scenes, and an unknown
    /// name only prints an error and returns. The numbers are build indexes kept in Engine.names.
    /// </summary>
    public static void Registrar()
    {
        Engine.AddScene("Menu", 0, Menu);
        Engine.AddScene("Nivel1", 1, Nivel);
        // A scene whose only object carries EscenaCargando, with Nombre set to "Menu".
        Engine.AddScene("Cargando2", 2, () => Poner<EscenaCargando>(Objeto("Cargando")).Nombre = "Menu");
    }

    /// <summary>
    /// One SaveLoad from Guardado is shared by Unlocks, Admin and Arsenal, so they all read and
    /// write the same Progress.
    /// </summary>
    static void Menu()
    {
        Textos.Clear();
        SaveLoad save = Guardado();
        var unlocks = Poner<Unlocks>(Objeto("Unlocks"));
        unlocks.SaveScript = save;
        // The arrays are sized to the loop's 18 levels; Buttons[i] and Texts[i] belong to level i
        // + 1.
        unlocks.Buttons = new Button[18];
        unlocks.Texts = new Text[18];
        for (int i = 0; i < 18; i++)
        {
            // Every level button starts non-interactable; Program's Pulsar only acts on
            // interactable buttons.
            unlocks.Buttons[i] = Boton("Nivel" + (i + 1), false);
            unlocks.Texts[i] = Texto("TextoNivel" + (i + 1), "Level " + (i + 1));
            // CambioNivel sits on the button's own object, so Program can find both the Button and
            // the CambioNivel under the name "Nivel1".
            var cambio = Poner<CambioNivel>(unlocks.Buttons[i].gameObject);
            cambio.Level = i + 1;
            // Only level 1 is marked as unlocked (i == 0).
            cambio.Unlock = i == 0;
        }
        var admin = Poner<Admin>(Objeto("Admin"));
        admin.SaveScript = save;
        admin.UnlocksScript = unlocks;
        admin.SupportPoints = Texto("PuntosSoporte");
        admin.SupportPoints2 = Texto("PuntosSoporte2");
        // Both time bars run from 0 to 600; the value is left at its default.
        admin.SliderTiempo = Barra("Tiempo", 600);
        admin.SliderTiempo2 = Barra("Tiempo2", 600);
        admin.BotonRecompensa = Boton("Recompensa", false);
        admin.BotonRecompensa2 = Boton("Recompensa2", false);
        admin.SegundoBoton = true;

        var arsenal = Poner<Arsenal>(Objeto("Arsenal"));
        arsenal.SaveLoadScript = save;
        arsenal.AdminScript = admin;
        arsenal.ArmasSoldado = new GameObject[4];
        arsenal.ImagenSeleccion = new GameObject[4];
        arsenal.ImagenSeleccionDesbloqueo = new GameObject[4];
        // Matches Guardado's ArmasSoldadoGuardado: only weapon 0 is unlocked. Program picks the
        // last index that holds 1, which is 0 at a first start.
        arsenal.DesbloqueoSoldado = new[] { 1, 0, 0, 0 };
        for (int i = 0; i < 4; i++)
        {
            arsenal.ArmasSoldado[i] = Objeto("Arma" + i);
            var boton = Poner<ArsenalBoton>(arsenal.ArmasSoldado[i]);
            boton.IDArma = i;
            boton.ArsenalScript = arsenal;
            // Only the selection image for weapon 0 starts active, in line with the unlocked
            // weapon.
            arsenal.ImagenSeleccion[i] = Objeto("Seleccion" + i, activo: i == 0);
            arsenal.ImagenSeleccionDesbloqueo[i] = Objeto("Desbloqueo" + i, activo: false);
        }
        arsenal.FondoSeleccionDesbloqueo = Objeto("FondoDesbloqueo", activo: false);
        arsenal.Mensaje = Objeto("Mensaje", activo: false);
        arsenal.Texto = Texto("MensajeArsenal");
        // The buy button is not stored; Program finds it by the name "Comprar" and calls
        // Arsenal.Compra only while it is interactable.
        Boton("Comprar", true);

        var opciones = Poner<Opciones>(Objeto("Opciones"));
        opciones.SonidoON = Objeto("SonidoOn", activo: false);
        opciones.SonidoOFF = Objeto("SonidoOff");
        // Program finds this object by the name "CambioScena" and calls ExitApp on it to end the
        // run.
        Poner<CambioScena>(Objeto("CambioScena")).Nombre = "Menu";
        Poner<Background>(Objeto("Background")).Background1 = Poner<RawImage>(Objeto("Fondo"));
        Poner<Tutorial>(Objeto("Tutorial")).Anims = new[] { Animador("Tutorial1"), Animador("Tutorial2") };
        Poner<AnimacionBoton>(Objeto("AnimacionBoton")).Anim = Animador("BotonJugar");
        Poner<IniciarInterticial>(Objeto("Interticial"));
    }

    /// <summary>
    /// Y of a zone's lane: zone 0 sits at -94.5, zone 1 at -294.5 and zone 3 at -694.5. Lanes are
    /// 200 apart, far more than the tallest box (4), so boxes in different lanes never overlap.
    /// Program.Mostrar inverts this: for y = -294.5, (-94.5 + 294.5) / 200 + 1 gives zone 2.
    /// </summary>
    public static float Carril(int zona) => -94.5f - 200 * zona;

    /// <summary>
    /// The object name "Administrador" is what Program.Esperar waits for to know the level has
    /// loaded.
    /// </summary>
    static void Nivel()
    {
        Textos.Clear();
        SaveLoad save = Guardado();
        GameObject adminObj = Objeto("Administrador");
        var admin = Poner<Administrador>(adminObj);
        // 300 starting funds pay for a soldier (100) and a machine gunner (150), but not a third
        // unit at once.
        admin.recursos = 300;
        admin.SaveLoadScript = save;
        admin.fondos = Texto("Fondos");
        admin.PuntosS = Texto("PuntosSoporte");
        // A second Admin in the level, flagged to work only with the match's Administrador and
        // sharing the same save.
        var video = Poner<Admin>(Objeto("AdminVideo"));
        video.SoloAdministradorParaVideoReco = true;
        video.AdministradorPartida = admin;
        video.SaveScript = save;
        video.SliderTiempo = Barra("TiempoVideo", 600);
        video.BotonRecompensa = Boton("RecompensaVideo", false);

        var ingreso = Poner<Ingreso>(Objeto("Ingreso"));
        ingreso.Nivel = 1;
        ingreso.Valor = 10;
        ingreso.tiempo = 1;
        ingreso.CostoNivel = 50;
        ingreso.admin = admin;
        ingreso.AumentoTexto = Texto("NivelIngreso");
        ingreso.CostoNivelTexto = Texto("CostoIngreso");
        ingreso.Boton = Objeto("BotonIngreso");
        var cargadores = Poner<Cargadores>(Objeto("Cargadores", tag: "Cargadores"));
        cargadores.CostoNivel = 200;
        cargadores.admin = admin;
        cargadores.CargadoresTexto = Texto("NivelCargadores");
        cargadores.CostoNivelTexto = Texto("CostoCargadores");
        var daño = Poner<DañoMunicion>(Objeto("DañoMunicion", tag: "Nivelador"));
        daño.DañoMuniciones = 1;
        daño.CostoNivel = 200;
        daño.admin = admin;
        daño.DañoTexto = Texto("DañoBalas");
        daño.CostoNivelTexto = Texto("CostoDaño");
        var dia = Poner<ControlDia>(Objeto("ControlDia", tag: "Dia"));
        dia.Dia = 1;
        dia.NivelDeMutacion = 1;
        dia.Multiplicador = 0.5f;
        dia.DuracionDeDia = 60;
        dia.DiaText = Texto("Dia", "Day 1");
        dia.DiaText2 = Texto("Dia2", "Day 1");
        dia.DiaAnim = Animador("AnimDia");
        // Setting the bar's maximum first and then its value makes it start at 1 of 10, matching
        // NivelDeMutacion.
        dia.Barra = Barra("Mutacion", 10);
        dia.Barra.value = 1;

        // Four zones, each a lane: soldiers leave the base at x 1 and face +x; zombies come from x 40.
        Rigidbody2D bala = Bala("Bala", false), cohete = Bala("Cohete", true);
        // Each Lugar call makes a new object at x 1 on a lane. GeneradorS gets six spots over
        // lanes 0, 1, 2, 3, 0, 1, Generador2 three and Generador3 two.
        var generadorS = Poner<GeneradorS>(Objeto("GeneradorS"));
        generadorS.NombreGenerador = "GeneradorS";
        generadorS.soldado = new[] { Soldado("Soldado", 0, bala) };
        generadorS.costo = 100;
        (generadorS.lugar1, generadorS.lugar2, generadorS.lugar3) = (Lugar(0), Lugar(1), Lugar(2));
        (generadorS.lugar4, generadorS.lugar5, generadorS.lugar6) = (Lugar(3), Lugar(0), Lugar(1));
        var generador2 = Poner<Generador2>(Objeto("Generador2"));
        generador2.NombreGenerador = "Generador2";
        generador2.soldado = new[] { Soldado("Ametrallador", 1, bala) };
        generador2.costo = 150;
        (generador2.lugar1, generador2.lugar2, generador2.lugar3) = (Lugar(2), Lugar(3), Lugar(0));
        var generador3 = Poner<Generador3>(Objeto("Generador3"));
        generador3.NombreGenerador = "Generador3";
        generador3.soldado = new[] { Soldado("Bazuca", 2, cohete) };
        generador3.costo = 200;
        (generador3.lugar1, generador3.lugar2) = (Lugar(1), Lugar(3));
        (generadorS.Boton, generador2.Boton, generador3.Boton) = (Boton("BotonSoldado", false), Boton("BotonAmetrallador", false), Boton("BotonBazuca", false));
        // All three generators get the administrator's GameObject, not its Administrador
        // component.
        generadorS.administrador = generador2.administrador = generador3.administrador = adminObj;
        generadorS.tiempo = generador2.tiempo = generador3.tiempo = 2;

        // Both zombie prefabs are offered; each zone's spawn point sits at x 40, turned 180
        // degrees about y to face -x.
        var zonas = Poner<AdminZonas>(Objeto("AdminZonas"));
        zonas.Enemigos = new[] { Zombi("Zombi", false), Zombi("ZombiSierra", true) };
        zonas.alertas = new Animator[4];
        zonas.Zonas = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            zonas.alertas[i] = Animador("Alerta" + (i + 1));
            zonas.Zonas[i] = Objeto("Zona" + (i + 1), 40, Carril(i), giro: 180).transform;
            // A tagged 0.5 by 3 box at x 6 in each lane.
            Caja(Objeto("Posicion", 6, Carril(i), tag: "Posicion"), 0.5f, 3);
        }
        zonas.NumeroDeEnemigos = 3;
        zonas.SumaParaEnemigosPorOleadas = 2;
        zonas.SiguenteOleada = 5;
        zonas.Sirena = Sonido(zonas.gameObject);
        var spawner = Poner<Spawner>(Objeto("Spawner"));
        // The spawner shares the same prefab array, but its only spawn point is in lane 0.
        spawner.Enemigos = zonas.Enemigos;
        spawner.Posicion = Objeto("PuntoSpawner", 40, Carril(0), giro: 180).transform;
        spawner.Alert = Objeto("AlertaSpawner");
        spawner.Cadencia = 2;

        var gameOver = Poner<GameOver>(Objeto("GameOver"));
        gameOver.EnemigosTexto = Texto("ZombisEnBase");
        gameOver.GameOverTexto = Texto("GameOverTexto");
        gameOver.TiempoDuracion = Texto("TiempoSobrevivido");
        gameOver.EnemigosLimite = 10;
        gameOver.Cadencia = 5;
        gameOver.Anim = Animador("AnimGameOver");
        gameOver.MuerteSonido = Sonido(gameOver.gameObject);
        gameOver.MuerteSonido2 = Sonido(gameOver.gameObject);
        // Must match the level's name as registered in Registrar.
        gameOver.NombreNivel = "Nivel1";
        gameOver.SaveLoadScript = save;
        gameOver.Administrador = admin;
        // A 1 by 4 box at x -2 in each lane. When a box of another root object begins to overlap
        // it, Engine.Triggers calls OnTriggerEnter2D on Detectores, which points at the shared
        // GameOver.
        for (int i = 0; i < 4; i++) Poner<Detectores>(Caja(Objeto("Base" + (i + 1), -2, Carril(i)), 1, 4).gameObject).GameOverScript = gameOver;

        var rescate = Poner<Rescate>(Objeto("Rescate"));
        rescate.Helicoptero = Animador("HelicopteroRescate");
        rescate.Segundos = 20;
        rescate.Meta = 20;
        rescate.SalvadosText = Texto("Rescatados");
        rescate.TiempoText = Texto("TiempoRestante");
        rescate.VictoryText = Texto("Victoria");
        rescate.Boton = Boton("BotonRescate", true);
        rescate.SaveLoadScript = save;
        rescate.Administrador = admin;

        // The barricade starts inactive, so Engine.Colliders leaves out its box and Load's Wake
        // skips it until it is switched on.
        GameObject bloqueo = Objeto("Barricada", 3, Carril(0), tag: "Objeto", capa: "Bloqueo", activo: false);
        var bloqueoScript = Poner<Bloqueo>(bloqueo);
        Poner<Animator>(bloqueo);
        bloqueoScript.Salud = 5;
        bloqueoScript.Colisionador = Caja(bloqueo, 0.5f, 3);
        var barricada = Poner<Barricada>(Objeto("Barricadas"));
        barricada.barricada = bloqueo;
        barricada.admin = admin;
        barricada.Costo = 25;
        barricada.BotonSoporte = Boton("BotonBarricada", true);
        // Each vehicle gets its own generator and a button; the helicopter's lane is zone 1,
        // raised by 4.
        Vehiculo("Tanque", Carril(0), admin);
        Vehiculo("Apache", Carril(1) + 4, admin);

        // The camera starts at (16.5, 103.35), with Min 9 and Max 24.
        var camara = Poner<Camara>(Objeto("Camara", 16.5f, 103.35f));
        camara.Min = 9;
        camara.Max = 24;
        camara.Anim = Animador("Transicion");
        camara.Tiempo = 0.5f;
        camara.Estatica = Sonido(camara.gameObject);
        var botones = Poner<AdminBotones>(Objeto("AdminBotones"));
        (botones.Boton1, botones.Boton2, botones.Boton3, botones.Boton4) = (Objeto("Acciones1", activo: false), Objeto("Acciones2", activo: false), Objeto("Acciones3", activo: false), Objeto("Acciones4", activo: false));
        (botones.Boton1Support, botones.Boton2Support, botones.Boton3Support, botones.Boton4Support) = (Objeto("Soporte1", activo: false), Objeto("Soporte2", activo: false), Objeto("Soporte3", activo: false), Objeto("Soporte4", activo: false));
        (botones.BotonBase, botones.BotonZona1, botones.BotonZona2, botones.BotonZona3, botones.BotonZona4) = (Boton("BotonBase", true), Boton("BotonZona1", true), Boton("BotonZona2", true), Boton("BotonZona3", true), Boton("BotonZona4", true));
        botones.BotonDeSoporte = Boton("BotonDeSoporte", true);
        botones.BotonDeSoporteAnim = Poner<Animator>(botones.BotonDeSoporte.gameObject);
        Poner<Activador>(botones.Boton1);

        var pausa = Poner<Pausa>(Objeto("Pausa"));
        pausa.Anim = Animador("AnimComienzo");
        // Starts interactable; Program presses it first to call Pausa.Comenzar.
        pausa.BotonComienzo = Boton("BotonComienzo", true).gameObject;
        // Program presses this after a game over to go back to the menu.
        Poner<CambioScena>(Objeto("SalirAlMenu")).Nombre = "Menu";
        // An object with a tag and no components. Its tag is "Enemigo", not "Enemy", so Program's
        // zombie count never includes it.
        Objeto("Señal", 8, Carril(0), tag: "Enemigo");
        Poner<Prueba>(Objeto("Prueba", 0, Carril(0)));
        Poner<FisicaPrueba>(Objeto("FisicaPrueba", 0, Carril(0))).rango = 10;
    }

    /// <summary>The save on an object tagged "Save", with the scene's values for a first start.</summary>
    static SaveLoad Guardado()
    {
        // Each scene builds its own save object, because Load destroys the previous scene's
        // objects. Progress is filled in before Awake: one weapon unlocked and 400 support points.
        var save = Poner<SaveLoad>(Objeto("SaveLoad", tag: "Save"));
        save.Progress = new SaveLoad.SaveData { SupporPoints = 400, ArmasSoldadoGuardado = new[] { 1, 0, 0, 0 }, ArmasDesbloqueadas = 1 };
        return save;
    }

    static Transform Lugar(int zona) => Objeto("Lugar", 1, Carril(zona)).transform;

    /// <summary>A soldier prefab: 0 a rifleman, 1 a machine gunner, 2 a rocket launcher.</summary>
    static GameObject Soldado(string nombre, int tipo, Rigidbody2D proyectil)
    {
        // The soldier prefab carries the "Player" tag, the tag Program counts to cap the soldiers
        // at four.
        GameObject go = Objeto(nombre, tag: "Player", capa: "Colisionable");
        var s = Poner<Soldado>(go);
        Poner<Animator>(go);
        Sonido(go);
        s.Collider = Caja(go, 0.8f, 2);
        (s.EsSoldado, s.EsMG, s.EsRPG) = (tipo == 0, tipo == 1, tipo == 2);
        s.Armas = new GameObject[4];
        // Four weapon children, all hidden.
        for (int i = 0; i < 4; i++) s.Armas[i] = Objeto("Arma" + i, padre: go, activo: false);
        s.cañon = Objeto("Cañon", 0.5f, 0.2f, padre: go, giro: 90).transform;
        s.peine = Objeto("Peine", 0, -0.5f, padre: go).transform;
        s.AdvertenciaCargador = Objeto("Advertencia", padre: go, activo: false);
        s.RPGDelantero = Particulas(Objeto("FuegoDelantero", padre: go));
        s.RPGTrasero = Particulas(Objeto("FuegoTrasero", padre: go));
        // The magazine is a root object of its own, kept as a separate prefab that carries a
        // DestructorTiempo set to 2.
        GameObject cargador = Objeto("Cargador");
        Poner<DestructorTiempo>(cargador).tiempo = 2;
        s.Cargador = Poner<Rigidbody2D>(cargador);
        Engine.Prefab(cargador);
        s.proyectil = new[] { proyectil };
        // Worked case: type 2 (rockets) gets speed 12 and 3 rounds. Types 0 and 1 get 20 and 10,
        // and only type 1 fires every 0.1 s instead of 0.25 s.
        s.velocidadDisparo = tipo == 2 ? 12 : 20;
        s.cadencia = tipo == 1 ? 0.1f : 0.25f;
        (s.DuracionDisparoMin, s.DuracionDisparoMax) = (0.5f, 1);
        s.RetrasoDisparo = 0.1f;
        s.municiones = tipo == 2 ? 3 : 10;
        s.Cargadores = 2;
        s.TiempoRecarga = 1.5f;
        s.velocidad = 0.05f;
        s.LongitudRay = 12;
        s.salud = 3;
        // Engine.Prefab removes the soldier and its children from the scene's objects, so no
        // Start, Update or trigger reaches the prefab itself.
        return Engine.Prefab(go);
    }

    /// <summary>
    /// Returns the body of the projectile prefab. A rocket deals 40 and carries smoke, impact and a
    /// renderer; a bullet deals 10.
    /// </summary>
    static Rigidbody2D Bala(string nombre, bool cohete)
    {
        GameObject go = Objeto(nombre, tag: "Bala");
        BoxCollider2D caja = Caja(go, 0.2f, 0.2f);
        if (cohete)
        {
            var p = Poner<ProyectilRPG>(go);
            (p.tiempo, p.Daño, p.probabilidadTraspaso, p.probabilidad2) = (3, 40, 0.8f, 1);
            p.Humo = Particulas(Objeto("Humo", padre: go));
            p.Impacto = Particulas(Objeto("Impacto", padre: go));
            p.Colisionador = caja;
            p.Rerender = Poner<SpriteRenderer>(go);
        }
        else
        {
            var p = Poner<Proyectil>(go);
            (p.tiempo, p.Daño, p.probabilidadTraspaso, p.probabilidad2) = (3, 10, 0.8f, 1);
        }
        // Engine.Frame moves each simulated body by velocity × deltaTime.
        Rigidbody2D cuerpo = Poner<Rigidbody2D>(go);
        Engine.Prefab(go);
        return cuerpo;
    }

    static GameObject Zombi(string nombre, bool sierra)
    {
        // The zombie prefab carries the "Enemy" tag, the tag Program reads to report arrivals and
        // deaths.
        GameObject go = Objeto(nombre, tag: "Enemy", capa: "Enemigo");
        var e = Poner<Enemigo>(go);
        Poner<Animator>(go);
        // One 1 by 2 box serves as both the enemy box and the body box.
        e.EnemigoCol = e.CuerpoCol = Caja(go, 1, 2);
        e.salud = 30;
        // A negative speed: zombies move toward -x, from x 40 toward the bases at x -2.
        e.velocidad = -0.03f;
        e.CadenciaAtaque = 1.5f;
        e.LongitudRay = 1.5f;
        e.SangreObj = Objeto("Sangre", padre: go);
        e.Sangre = Particulas(e.SangreObj);
        if (sierra)
        {
            // The saw blade is a child, so Engine.Triggers counts its 4 by 1 box and the zombie's
            // own box as one body and never pairs them.
            GameObject hoja = Objeto("Sierra", padre: go);
            var s = Poner<Sierra>(hoja);
            Caja(hoja, 4, 1);
            s.SierraCorte = Particulas(hoja);
            s.SierrraCorteBloqueo = Particulas(hoja);
            e.SierraAnim = Poner<Animator>(hoja);
            e.Sierra = true;
            e.LongitudRaySierra = 2;
            e.AudioSierra = Sonido(go);
        }
        return Engine.Prefab(go);
    }

    /// <summary>A tank or helicopter, hidden until bought, with its generator and button.</summary>
    static void Vehiculo(string nombre, float y, Administrador admin)
    {
        // The vehicle starts inactive at x -1; its children are placed at the same spot.
        GameObject go = Objeto(nombre, -1, y, activo: false);
        var v = Poner<Vehiculo>(go);
        Poner<Animator>(go);
        v.Ray = 15;
        v.Detector = Objeto("Detector", -1, y, padre: go).transform;
        v.Cadencia = 1;
        v.Torreta = Objeto("Torreta", -1, y, padre: go).transform;
        GameObject golpe = Objeto("Golpe", -1, y, padre: go, tag: "Tanque");
        v.Colisionador = Caja(golpe, 1, 2);
        // The hit box starts disabled, so Engine.Colliders skips it until it is enabled.
        v.Colisionador.enabled = false;
        v.ColisionadorPos = golpe.transform;
        v.Particulas = Particulas(golpe);
        v.MuzzleAnim = Animador("Fogonazo" + nombre);
        v.Sonido = Sonido(go);
        v.Municion = 5;
        // Ammunition 5, with a bar whose maximum is also 5.
        v.MunicionSlider = Barra("Municion" + nombre, 5);
        if (nombre == "Tanque")
        {
            v.EsTanque = true;
            v.TanqueMovScript = Poner<MovimientoTanque>(go);
            (v.TanqueMovScript.Velocidad, v.TanqueMovScript.Tiempo) = (2, 1);
        }
        else
        {
            v.EsApache = true;
            v.ApacheMovScript = Poner<MovimientoApache>(go);
            (v.ApacheMovScript.Velocidad, v.ApacheMovScript.Tiempo) = (2, 2);
        }
        // The generator is named "Generador" plus the vehicle's name; Program looks it up by that
        // name, along with the vehicle's own name.
        var generador = Poner<GeneradorVehiculo>(Objeto("Generador" + nombre));
        generador.Admin = admin;
        generador.Vehiculo = go;
        generador.Costo = 50;
        // The buy button starts non-interactable.
        generador.Boton = Boton("Boton" + nombre, false);
    }

    static GameObject Objeto(string nombre, float x = 0, float y = 0, GameObject padre = null, string tag = "Untagged",
        string capa = "Default", bool activo = true, float giro = 0)
    {
        // The layer comes from its name through LayerMask.NameToLayer; the tag is set directly.
        var go = new GameObject(nombre) { tag = tag, layer = LayerMask.NameToLayer(capa) };
        // The parent is set before the position, so x and y are world coordinates even for
        // children.
        go.transform.SetParent(padre?.transform);
        go.transform.position = new Vector3(x, y, 0);
        // Turns only about y; 180 is used to face -x.
        go.transform.rotation = Quaternion.Euler(0, giro, 0);
        // Activation comes last, after the tag, parent and position are set.
        go.SetActive(activo);
        return go;
    }

    static T Poner<T>(GameObject go) where T : Component => go.AddComponent<T>();

    static Text Texto(string nombre, string inicial = "")
    {
        // Each text is added to Textos; an empty initial text is not printed, since Mostrar skips
        // "".
        var t = Poner<Text>(Objeto(nombre));
        t.text = inicial;
        Textos.Add(t);
        return t;
    }

    static Button Boton(string nombre, bool interactable)
    {
        var b = Poner<Button>(Objeto(nombre));
        b.interactable = interactable;
        return b;
    }

    static Slider Barra(string nombre, float max)
    {
        var s = Poner<Slider>(Objeto(nombre));
        s.maxValue = max;
        return s;
    }

    static BoxCollider2D Caja(GameObject go, float ancho, float alto)
    {
        var c = Poner<BoxCollider2D>(go);
        // Size is width by height in world units. Engine gathers the boxes at the start of each
        // frame, so a box added during a frame only joins at the next.
        c.size = new Vector2(ancho, alto);
        return c;
    }

    static Animator Animador(string nombre) => Poner<Animator>(Objeto(nombre));
    static AudioSource Sonido(GameObject go) => Poner<AudioSource>(go);
    static ParticleSystem Particulas(GameObject go) => Poner<ParticleSystem>(go);
}
