using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public GameObject Player;
    // Update is called once per frame
    void Update()
    {
        // A destroyed player compares equal to null, so the camera then stays where it was.
        if (Player != null)//si tengo el jugador
        {
            // Only x and y follow the player; z keeps the camera's own depth.
            Vector3 NewCameraPosition = transform.position; //obtenemos la posicion de la camara
            NewCameraPosition.x = Player.transform.position.x;//Le seteo el x del Player
            transform.position = NewCameraPosition;//se la seteo de vuelta a la camara

            //Para el eje y
            NewCameraPosition.y = Player.transform.position.y;//Le seteo el y del Player
            transform.position = NewCameraPosition;//se lo seteo de vuelta a la camara


        }
    }
}
