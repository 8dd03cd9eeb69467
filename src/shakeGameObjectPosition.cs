/// <summary>
/// Moves its object by a random offset of up to shakeAmount on each axis every frame. Because
/// Translate is relative, the offsets add up. After timeOut seconds it puts the object back where
/// it was at Start and removes itself. Start runs after AddComponent returns, so values set right
/// after adding the component still apply.
/// </summary>
[System.Serializable]
public class shakeGameObjectPosition : UnityEngine.MonoBehaviour
{
    public bool isShake;
    public UnityEngine.Vector3 originalPosition;
    public float shakeAmount;
    public float timeOut;
    public shakeGameObjectPosition()
    {
        isShake = true;
        shakeAmount = 0.4f;
        timeOut = 2;
    }
    public void Start()
    {
        originalPosition = transform.position;
        Invoke("destroyGameObject", timeOut);
    }
    public void destroyGameObject()
    {
        isShake = false;
        transform.position = originalPosition;
        UnityEngine.Object.Destroy(this);
    }
    public void Update()
    {
        if (!isShake)
        return ;
        transform.Translate(UnityEngine.Random.Range(-shakeAmount, shakeAmount), UnityEngine.Random.Range(-shakeAmount, shakeAmount), UnityEngine.Random.Range(-shakeAmount, shakeAmount));
    }
}
