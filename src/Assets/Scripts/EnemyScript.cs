/*
 * Each frame the enemy faces the assigned Player by flipping its x scale and, when the player is
 * within 0.7 units horizontally, fires at most once per 0.25 seconds. Shoot reads that scale to
 * pick the bullet's direction, so the flip must come first. Golpe takes one of three lives and
 * destroys the enemy on the third hit.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    private int Vida = 3;
    public GameObject Player;
    public GameObject BulletPrefab;
    private float LastShoot;

    // Update is called once per frame
    void Update()
    {
        if(Player == null)
        {
            return;
        }

        // A difference of exactly zero counts as facing right.
        if (Player.transform.position.x - transform.position.x >= 0)
        {
            transform.localScale = new Vector3(1f,1f,1f);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }

        if(Mathf.Abs(Player.transform.position.x - transform.position.x) < 0.7f && Time.time > LastShoot +0.25f)
        {
            Shoot();
            LastShoot = Time.time;
        }
        
    }

    private void Shoot()
    {
        Vector3 Direction;

        if (transform.localScale.x == 1.0f)
        {
            Direction = Vector3.right;
        }
        else
        {
            Direction = Vector3.left;
        }
        GameObject bullet = Instantiate(BulletPrefab, transform.position + Direction * 0.1f, Quaternion.identity);
        bullet.GetComponent<BulletScript>().SetDirection(Direction);
        


    }

    public void Golpe()
    {

        Vida--; //Resto un punto de vida
        if (Vida == 0)//Cuando tengo 0 puntos de vida, se me destruye el enemigo.
        {
            Destroy(gameObject);
        }
    }
}
