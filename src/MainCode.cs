using UnityEngine;

/// <summary>
/// Start and Update are both empty, so this component does nothing.
/// </summary>
public class MainCode : MonoBehaviour
{
    /// <summary>
    /// Called before the first frame update.
    /// </summary>
    private void Start()
    {
        
    }

    /// <summary>
    /// Called on each frame while the object is active.
    /// </summary>
    private void Update()
    {
            
    }

}
