/*
 * Drives one allied unit, which may be a rifleman, machine gunner or RPG. It walks right until a
 * "Posicion" trigger or the EnPosicion timer stops it. Then a raycast on the "Enemigo" layer sets
 * deteccion, and FixedUpdate schedules Disparo after RetrasoDisparo. Each shot spends a round, and
 * an empty magazine is reloaded from Cargadores, whose count gains the bonus from the "Cargadores"
 * object. Enfriamiento pauses firing between bursts. When the last magazine is spent, the unit
 * turns and walks back. On death or SinMunicion, it reports ValorDePosicion to its generator,
 * which it finds by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Soldado : MonoBehaviour
{
    public GameObject[] Armas;
    private SaveLoad SaveScript;
    public Rigidbody2D Cargador;
    public Transform peine;
    public Rigidbody2D[] proyectil;
    public Transform cañon;
    public float velocidadDisparo;
    public  float enfriamiento;
    public float cadencia;
    /// <summary>
    /// Delay from a shot to Enfriamiento; it is re-rolled between DuracionDisparoMin and
    /// DuracionDisparoMax on each pause.
    /// </summary>
    private float duracionDisparo;
    public float DuracionDisparoMax;
    public float DuracionDisparoMin;
    public float RetrasoDisparo;
    public float rango;
    public bool deteccion;
    public int municiones;
    /// <summary>
    /// Magazine size, copied from municiones in Start and used to refill it on reload.
    /// </summary>
    private int TamañoCargador;
    public int Cargadores;
    public bool UltimoCargador;
    public bool SinCargador;
    public float TiempoRecarga;
    public GameObject AdvertenciaCargador;
    public bool Devolviendose;
    public float enfriamiento2;
    /// <summary>
    /// Earliest Time.time for scheduling the next shot; advanced by cadencia each time a shot is
    /// scheduled.
    /// </summary>
    private float proximofuego;
    private bool Municion;
    public bool comprobadorDisparo;
    private bool muerto;
    private Animator anim;
    public bool Mover;
    private bool ignorar;
    public float velocidad;
    public bool Movimiento;
    private AudioSource Audio;
    private Ray2D Ray;
    private RaycastHit2D Hit;
    public float LongitudRay;
    private int Mascara;
    public float EnPosicionTiempo;
    public Soldado SoldadoScript;
    public int salud;
    public Collider2D Collider;
    [Header("---Generador---")]
    public string Generador;
    public GameObject GeneradorObj;
    public GeneradorS GeneradorScript;
    public Generador2 GeneradorScript2;
    public Generador3 GeneradorScript3;
    public int ValorDePosicion;
    private GameObject CargadoresObj;
    private Cargadores CargadoresScript;
    private bool Comprobator3;
    /// <summary>
    /// Index into proyectil of the next projectile; it cycles back to 0 after the last one.
    /// </summary>
    public int Bala;
    public bool EsSoldado;
    public bool EsMG;
    public bool EsRPG;
    public ParticleSystem RPGTrasero;
    public ParticleSystem RPGDelantero;
    void Start()
    {
        SaveScript = GameObject.FindGameObjectWithTag("Save").GetComponent<SaveLoad>();
        if (EsSoldado)
        {
            // The saved ArmaSoldado picks which weapon object a rifleman shows, so it must be a
            // valid index into Armas.
            Armas[SaveScript.Progress.ArmaSoldado].SetActive(true);
        }
        Municion = true;
        muerto = false;
        anim = GetComponent<Animator>();
        deteccion = false;
        // The first pause is drawn from 1.5 to 4 seconds; later pauses come from 1.2 to 1.5 in
        // Enfriamiento.
        enfriamiento = Random.Range(1.5f, 4f);
        Mover = true;
        ignorar = true;
        Movimiento = true;
        Audio = GetComponent<AudioSource>();
        Mascara = LayerMask.GetMask("Enemigo");
        // If no Posicion trigger is reached first, EnPosicion still stops the unit after
        // EnPosicionTiempo seconds.
        Invoke("EnPosicion", EnPosicionTiempo);
        SoldadoScript = GetComponent<Soldado>();
        CargadoresObj = GameObject.FindGameObjectWithTag("Cargadores");
        CargadoresScript = CargadoresObj.GetComponent<Cargadores>();
        // The NivelCargadores bonus is added to the inspector value, so 3 plus 2 gives 5 spare
        // magazines.
        Cargadores += CargadoresScript.NivelCargadores;
        UltimoCargador = false;
        SinCargador = false;
        Devolviendose = false;
        duracionDisparo = Random.Range(DuracionDisparoMin, DuracionDisparoMax);
        TamañoCargador = municiones;
        Comprobator3 = false;
        Bala = 0;
    }
    public void Avanzar()
    {
        Mover = true;
        ignorar = true;

    }
    void Update()
    {
        // Unlike the FixedUpdate check, this one does not set Devolviendose, so each frame with
        // municiones below zero schedules another Devolverse.
        if (Cargadores == 0)
        {
            AdvertenciaCargador.SetActive(true);
            UltimoCargador = true;
            // On the last magazine, Disparo no longer refills at zero, so one more shot takes
            // municiones below zero and the unit stops firing.
            if (municiones < 0)
            {
                deteccion = false;
                SinCargador = true;
                anim.SetBool("Disparando", false);
                Invoke("Devolverse", 2);
            }
        }

    }
    public void FixedUpdate()
    {
        if(Cargadores==0)
        {
            AdvertenciaCargador.SetActive(true);
            UltimoCargador = true;
            // Devolviendose keeps this block from scheduling on every physics step. Devolverse
            // clears it, so while the condition holds, a new call is scheduled two seconds after
            // each one.
            if(municiones<0 && !Devolviendose)
            {
                deteccion = false;
                SinCargador = true;
                anim.SetBool("Disparando", false);
                Invoke("Devolverse", 2);
                Devolviendose = true;
            }
        }
        if (Mover)
        {
            anim.SetBool("Movimiento", true);
            // Translate moves by velocidad per physics step, not scaled by Time.deltaTime.
            transform.Translate(velocidad, 0, 0);
        }
        // Fires only when an enemy is seen, the cadencia gap has passed, the pause is over, the
        // unit is alive, the magazine is loaded and the unit is standing still.
        if (deteccion && Time.time > proximofuego && comprobadorDisparo && muerto == false && Municion == true && Movimiento==false)
        {
            anim.SetBool("Disparando", true);
            proximofuego = Time.time + cadencia;
            // enfriamiento2 marks when comprobadorDisparo may be set again after Enfriamiento
            // clears it.
            enfriamiento2 = Time.time + enfriamiento;

            Invoke("Disparo", RetrasoDisparo);
        }
        if (Time.time > enfriamiento2)
        {
            comprobadorDisparo = true;

        }

        // The raycast only ever sets deteccion; Enfriamiento and running out of ammo clear it, so
        // detection lasts until the next pause.
        if (Physics2D.Raycast(transform.position, transform.right, LongitudRay, Mascara))
        {
            deteccion = true;
        }
    }
    void Disparo()
    {
        if (SinCargador == false)
        {
            // Wraps Bala before it is used; with three projectiles, the order is 0, 1, 2, 0.
            if (Bala>proyectil.Length-1)
            {
                Bala = 0;
            }
            if (EsRPG)
            {
                print("RPG!");
                RPGDelantero.Play();
                RPGTrasero.Play();
            }
            Rigidbody2D proyectilSeleccionado = proyectil[Bala];
            Bala++;
            Rigidbody2D cartucho = Instantiate(proyectilSeleccionado, cañon.position, cañon.rotation);
            // The velocity uses cañon.forward, the z axis; converting it to the Rigidbody2D's
            // Vector2 keeps only x and y.
            cartucho.velocity = cañon.forward * velocidadDisparo;
            Audio.Play();
            municiones--;
            // Every shot schedules Enfriamiento, but Comprobator3 lets only the first start a
            // pause until ResetComprobator3 runs.
            Invoke("Enfriamiento", duracionDisparo);
            // The magazine refills at once, but Municion stays false until recargado runs after
            // TiempoRecarga. For example, with 30 rounds, the 30th shot leaves 0, which is reset
            // to 30. TirarPeine runs one second after the reload starts.
            if (municiones <= 0 && UltimoCargador == false)
            {
                anim.SetBool("Disparando", false);
                Municion = false;
                anim.SetTrigger("Recargando");
                municiones = TamañoCargador;
                Invoke("TirarPeine", 1f);
                Invoke("recargado", TiempoRecarga);
            }
        }
    }

    void Enfriamiento()
    {
        if(Comprobator3==false)
        {
            anim.SetBool("Disparando", false);
            deteccion = false;
            comprobadorDisparo = false;
            enfriamiento = Random.Range(1.2f, 1.5f);
            duracionDisparo = Random.Range(DuracionDisparoMin, DuracionDisparoMax);
            Invoke("ResetComprobator3", duracionDisparo);
            Comprobator3 = true;

        }
       

    }

    void recargado()
    {
        Municion = true;
    }
    void TirarPeine()
    {
        // When this count reaches zero, Update turns on UltimoCargador.
        Cargadores--;
        Instantiate(Cargador, peine.position, peine.rotation);
    }
    public void Muerte()
    {
        muerto = true;
    }
    public void EnPosicion()
    {
        Mover = false;
        Movimiento = false;
        anim.SetBool("Movimiento", false);

    }
    void OnTriggerEnter2D(Collider2D colision)
    {
        // Start and Avanzar set ignorar; this trigger does not clear it.
        if(colision.tag == "Posicion" && ignorar)
        {
            anim.SetBool("Movimiento", false);
            Mover = false;
            Movimiento = false;
        }
    }
    public void Posicion(float Valor)
    {
        Invoke("EnPosicion", Valor);

    }
    /// <summary>
    /// Each call removes one point of salud; at zero the unit disables its own script, plays the
    /// death animation, turns off its collider and reports to its generator.
    /// </summary>
    public void Daño()
    {
        salud--;
        if (salud<=0)
        {
            // SoldadoScript is this same component, taken in Start, so disabling it stops Update
            // and FixedUpdate.
            SoldadoScript.enabled = false;
            anim.SetBool("Muerte", true);
            Collider.enabled = false;
            muerte();
        }
    }
    /// <summary>
    /// The three flags are checked independently, and each path removes the object 3 seconds later.
    /// </summary>
    public void muerte()
    {
        if (EsSoldado)
        {
            GeneradorObj = GameObject.Find(Generador);
            GeneradorScript = GeneradorObj.GetComponent<GeneradorS>();
            GeneradorScript.MuerteSoldado(ValorDePosicion);
            Destroy(gameObject, 3f);
        }
        if (EsMG)
        {
            GeneradorObj = GameObject.Find(Generador);
            GeneradorScript2 = GeneradorObj.GetComponent<Generador2>();
            GeneradorScript2.MuerteSoldado(ValorDePosicion);
            Destroy(gameObject, 3f);
        }
        if(EsRPG)
        {
            GeneradorObj = GameObject.Find(Generador);
            GeneradorScript3 = GeneradorObj.GetComponent<Generador3>();
            GeneradorScript3.MuerteSoldado(ValorDePosicion);
            Destroy(gameObject, 3f);
        }
    }
    void Devolverse()
    {
        Devolviendose = false;
        anim.SetBool("Movimiento", true);
        // An x scale of -1 mirrors the unit, and each run of Devolverse shifts it 0.06 along its
        // local x axis.
        transform.localScale = new Vector3(-1, 1, 1);
        transform.Translate(-0.06f, 0, 0);
    }
    /// <summary>
    /// Sends the same generator report as muerte but destroys the object at once.
    /// </summary>
    public void SinMunicion()
    {
        if (EsSoldado)
        {
            GeneradorObj = GameObject.Find(Generador);
            GeneradorScript = GeneradorObj.GetComponent<GeneradorS>();
            GeneradorScript.MuerteSoldado(ValorDePosicion);
            Destroy(gameObject);
        }
        if (EsMG)
        {
            GeneradorObj = GameObject.Find(Generador);
            GeneradorScript2 = GeneradorObj.GetComponent<Generador2>();
            GeneradorScript2.MuerteSoldado(ValorDePosicion);
            Destroy(gameObject);
        }
        if(EsRPG)
        {
            GeneradorObj = GameObject.Find(Generador);
            GeneradorScript3 = GeneradorObj.GetComponent<Generador3>();
            GeneradorScript3.MuerteSoldado(ValorDePosicion);
            Destroy(gameObject);
        }
    }
    void ResetComprobator3()
    {
        Comprobator3 = false;
    }
}
