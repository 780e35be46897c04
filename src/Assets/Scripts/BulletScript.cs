using UnityEngine;

public class BulletScript : MonoBehaviour
{
    private Rigidbody2D Rigidbody2D;
    public float VelBala;
    private Vector2 Direction;
    public AudioClip disparofx;
    
    void Start()
    {
        Rigidbody2D = GetComponent<Rigidbody2D>();
        // The shot sound plays through the main camera's AudioSource.
        Camera.main.GetComponent<AudioSource>().PlayOneShot(disparofx);
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reapplied every frame, so the bullet stays still until SetDirection gives it
        // a non-zero Direction.
        Rigidbody2D.velocity = Direction * VelBala;
    }

    //Añadimos el método que indicará donde viaja la bala
    public void SetDirection(Vector2 direction)
    {
        Direction = direction;
    }

    //El método que la destruya y que podamos acceder a él
    public void DestruirBala()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Any trigger contact destroys the bullet, whether or not it hit a player or an enemy.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        PlayerMovement player = collision.GetComponent<PlayerMovement>();
        EnemyScript Enemy = collision.GetComponent<EnemyScript>();

        if(player != null)
        {
            player.Golpe();
        }
        if(Enemy != null)
        {
            Enemy.Golpe();
        }

        DestruirBala();
    }
}
