/*
 * Swaps the button image between a default and a pressed material, starting on the default.
 */
using UnityEngine;
using UnityEngine.UI;

// アクセルのボタンの見た目に関する処理
public class GasButtonController : MonoBehaviour
{
    [SerializeField]
    Material mat_button_def;
    [SerializeField]
    Material mat_button_tap;

    Image buttonImage;

    void Start()
    {
        buttonImage = GetComponent<Image>();
        buttonImage.material = mat_button_def;
    }

    public void ChangeButtonMaterial(int num)
    {
        // 0 selects the default material and 1 the pressed one; any other value leaves the image
        // unchanged.
        switch (num)
        {
            case 0:
                buttonImage.material = mat_button_def;
                break;
            case 1:
                buttonImage.material = mat_button_tap;
                break;
        }
    }
}
