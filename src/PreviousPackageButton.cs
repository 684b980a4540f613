/*
 * Clicking plays ButtonSound on this object's AudioSource, then 0.3 seconds later hides
 * SecondPackage and shows FirstPackage.
 */
using UnityEngine;

[System.Serializable]
public class PreviousPackageButton : MonoBehaviour
{
  public GameObject FirstPackage;
  public GameObject SecondPackage;
  public AudioClip ButtonSound;

  public virtual void OnMouseDown()
  {
    ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(ButtonSound);
    // Invoke finds PrevPackage by its name string, so renaming that method breaks the swap.
    Invoke("PrevPackage", 0.3f);
  }

  public virtual void PrevPackage()
  {
    SecondPackage.SetActive(false);
    FirstPackage.SetActive(true);
  }

  public virtual void Main()
  {
  }
}
