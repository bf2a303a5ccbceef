using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named in the Inspector. The name must be in the build settings.
/// </summary>
public class SceneLoad : MonoBehaviour
{
    public string SelectLoadScene;  // 이동하고자 하는 씬의 이름.
    
    //버튼에 연결할 함수.
    public void loadScene()
    {
        // 비동기적 Scene 전환.
        SceneManager.LoadSceneAsync(SelectLoadScene);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
