using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// The order must match the scene build indices, because the value is cast to an int index.
    /// </summary>
    public enum Niveles
    {
        Menu,
        Primer,
        Win
    }
    //Metodo llamado desde fuera para que cambie el nivel desde dentro
    public void CambiarNivel(Niveles level)
    {
        SceneManager.LoadScene((int)level);
    }

    public void CambiarNivel(int indice)
    {
        SceneManager.LoadScene(indice);
    }
}
