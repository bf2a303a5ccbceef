using UnityEngine;

public class PlayerGold : MonoBehaviour
{
    [SerializeField]
    private int currentGold = 200;

    public int CurrentGold { 
        //프로퍼티 : 변수를 위한 함수 쉽게 생각해서 겟 세터 두개 합친 형태
        set => currentGold = Mathf.Max(0, value); 
        get => currentGold; 
    }
}
