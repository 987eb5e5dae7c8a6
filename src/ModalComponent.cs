/*
 * Plays the success or fail state on this object's Animator and logs which one was played.
 * SceneChange loads the home scene, and the Animator is fetched in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// 結果画面のanimation発火とシーン遷移
public class ModalComponent : MonoBehaviour
{
    // Animator
    Animator animator;

    void Start()
    {
        animator = gameObject.transform.GetComponent<Animator>();
    }

    public void SuccessAnim()
    {
        animator.Play("Modal_success");
        Debug.Log("success");
    }

    public void FailAnim()
    {
        animator.Play("Modal_fail");
        Debug.Log("fail");
    }

    public void SceneChange()
    {
        SceneManager.LoadScene("home");
    }
}
