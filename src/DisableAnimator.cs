/*
 * Lets other code freeze this object's animation by turning off its Animator and legacy Animation
 * components, or remove the object after a short delay.
 */
using UnityEngine;

//アニメーター停止のためのサンプルスクリプト
public class DisableAnimator : MonoBehaviour {
 
  private Animator animator;
  private Animation animationA;

	void Start () {
		animator = GetComponent<Animator>();
    animationA = gameObject.GetComponent<Animation>();
	}


   // アニメーターのコンポーネント自体を無効にする
    public void disableAnimator() {
        // Start looked up both components and either may be missing, so each is null-checked
        // separately and a missing one is skipped.
        if (animator != null) {
            animator.enabled = false;
        }
        if (animationA != null) {
            animationA.enabled = false;
        }
    }

    //オブジェクト自体を消去
    public void Suicide() {
      Destroy(gameObject, 0.1f);
    }


}
