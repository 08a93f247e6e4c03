/// <summary>
/// Menu button handlers: one loads the scene named "movimiento", the other quits the application.
/// </summary>
[System.Serializable]
public class Menus : UnityEngine.MonoBehaviour
{
    public virtual void ButtonPlay() => UnityEngine.Application.LoadLevel("movimiento");
    public virtual void ButtonQuit() => UnityEngine.Application.Quit();
    public virtual void Main() { }
}
