/*
 * Shows a damage number as UI text that drifts up and toward the camera on z at moveSpeed units
 * per second, colored by damage type, and destroys itself once destroyTime has counted down. Setup
 * stores the values, and Update rewrites the text, color and position every frame.
 */
using UnityEngine;
using UnityEngine.UI;


public class FloatingText : MonoBehaviour
{
    [SerializeField]
    float moveSpeed;

    [SerializeField]
    float destroyTime;

    public Text text;

    private int DamageType; //데미지 타입의 int형식 (변환)
    private float combineDamage; //합쳐진 데미지 (변환)
    Vector3 vector;

    public void Setup(float combineDamage, int DamageType)
    {
        this.DamageType = DamageType;
        this.combineDamage = combineDamage;
    }

    // Update is called once per frame
    void Update()
    {

        TextDamage();

        // Types outside 0 to 4 leave the text's current color unchanged.
        switch (DamageType)
        {
            case 0:
                text.color = new Color(1f, 1f, 1f); //흰색
                break;
            case 1:
                text.color = new Color(0.85882354f, 0.28627452f, 0.24705882f); //빨간색                
                break;
            case 2:
                text.color = new Color(0.40784314f, 0.81960785f, 0.972549f); //하늘색
                break;
            case 3:
                text.color = new Color(1f, 0.98039216f, 0.3372549f); //노란색
                break;
            case 4:
                text.color = new Color(0.41568628f, 0.11372549f, 0.6509804f); //보라색
                break;
        }

        vector.Set(text.transform.position.x,
                   text.transform.position.y + moveSpeed * Time.deltaTime,
                   text.transform.position.z - moveSpeed * Time.deltaTime);

        text.transform.position = vector;

        destroyTime -= Time.deltaTime;

        // With destroyTime 1 the object lasts about one second, roughly 60 frames at 60 fps.
        if (destroyTime <= 0)
        {
            Destroy(this.gameObject);
            return;
        }
    }

    void TextDamage()
    {
        text.text = combineDamage + "";
    }
}
