using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private Rigidbody2D Rigidbody2D;
    /// <summary>
    /// Read in Update and applied in FixedUpdate.
    /// </summary>
    private float Horizontal;//en la dirección horizontal

    #region Jump
    public float FuerzaSalto;
    public float VelSalto;
    private bool Pisando;
    #endregion

    #region Animation
    private Animator Animator;

    private int Vida = 10;

    #endregion

    #region Disparo
    public GameObject BulletPrefab;
    private float LastShoot;
    #endregion


    // Start is called before the first frame update
    void Start()
    {
        Rigidbody2D = GetComponent<Rigidbody2D>(); //e refiere al objeto que esta scripteado y utilizamos el get  component para cambiar desde el script las caracteristicas del jugador. Solo funciona para objetos que esten en el objeto padre y no en el hijo
        Animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Horizontal = Input.GetAxisRaw("Horizontal");//Input para leer los inputs del usuario y el raw para que nos devuelva -1, 0 o 1

        //Para girar el jugador
        if(Horizontal < 0.0f) //quiero que cambie la escala del jugador cuando cambie la dirección
        {
            //Cambiamos la escala del player
            transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
        }
        else if(Horizontal > 0.0f)
        {
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        Animator.SetBool("Running", Horizontal != 0.0f);//Si es diferente quiere decir que esta corriendo y por tanto el valor sera 1, si no, 0

        //Raycast es un rayo que cuando choca con un objeto te pregunta si eso se puede pisar, pongo el rayo en el transform position de los pies y lanzao el rayo en el vector 3 hacia abajo
        if(Physics2D.Raycast(transform.position, Vector3.down, 0.2f)) //El ultimo número aumenta la longitud del rayo
        {
            Pisando = true; //Estoy pisando el suelo
        }
        else
        {
            Pisando = false; //No estoy pisando el suelo
        }

        // Jumps only when ground was detected this frame, so there are no mid-air jumps.
        if (Input.GetKeyDown(KeyCode.W) && Pisando) //Comprueba si el jugador ha presionado la tecla
        {

            Salto(); //Llamamos a la función salto
        }

        // Time.time is in seconds. With the last shot at 2.0, the next is allowed after 2.25.
        if(Input.GetKeyDown(KeyCode.Space) && Time.time > LastShoot + 0.25f ) //Time.time es el tiempo acumulado desde que empieza tu juego.
        {
            
            Disparo();
            LastShoot = Time.time;//Guardo en lastshot el momento en el que se realiza estas acciones
        }

    }

    private void Salto() //Cremos función salto
    {
        // The force is added once per key press, so jump height depends on FuerzaSalto and the
        // body's mass.
        Rigidbody2D.AddForce(Vector2.up * FuerzaSalto); // Añadimos una fuerza al movimiento usando el componente vector2 utilizamos la fuerza del salto y el eje y hacia arriba
    }

    private void FixedUpdate()
    {
        // Horizontal speed is the raw axis value, so -1, 0 or 1 units per second. The y velocity
        // is kept, so gravity and jumps still act.
        Rigidbody2D.velocity = new Vector2(Horizontal, Rigidbody2D.velocity.y);//accedos pero modificamos el movimiento del eje y y saltamos sin modificar el movimiento del eje x. modifico el eje y 
    }

    private void Disparo()
    {
        Vector3 Direction;

        // The facing comes from the scale set in Update. Any value other than exactly 1 shoots
        // left.
        if(transform.localScale.x == 1.0f)
        {
            Direction = Vector3.right;
        }
        else
        {
            Direction = Vector3.left;
        }

        // Spawns 0.1 units from the player's centre along the facing.
        GameObject bullet = Instantiate(BulletPrefab, transform.position + Direction * 0.1f, Quaternion.identity);
        bullet.GetComponent<BulletScript>().SetDirection(Direction);

    }

    public void Golpe()
    {

        Vida--; //Resto un punto de vida
        // Vida starts at 10, so the tenth hit destroys the player. After that, the camera and
        // enemies see a null Player and stop reacting.
        if (Vida == 0)//Cuando tengo 0 puntos de vida, se me destruye el jugador.
        {
            Destroy(gameObject);
        }
    }
}
