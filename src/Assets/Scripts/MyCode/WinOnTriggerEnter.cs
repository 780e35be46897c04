using UnityEngine;

public class WinOnTriggerEnter : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")//Necesitamos que nos diga que es el objeto player
        {
            // A LevelManager is needed on this same GameObject.
            GetComponent<LevelManager>().CambiarNivel(LevelManager.Niveles.Win);

        }
    }
}
