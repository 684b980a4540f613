/*
 * Clicking plays ButtonSound on this object's AudioSource, then 0.3 seconds later hides
 * FirstPackage and shows SecondPackage.
 */
using UnityEngine;

[System.Serializable]
public class NextPackageButton : MonoBehaviour
{
  public AudioClip ButtonSound;
  public GameObject FirstPackage;
  public GameObject SecondPackage;

  public virtual void OnMouseDown()
  {
    ((AudioSource)GetComponent(typeof(AudioSource))).PlayOneShot(ButtonSound);
    // Invoke finds NextPackage by its name string, so renaming that method breaks the swap.
    Invoke("NextPackage", 0.3f);
  }

  public virtual void NextPackage()
  {
    FirstPackage.SetActive(false);
    SecondPackage.SetActive(true);
  }

  public virtual void Main()
  {
  }
}
