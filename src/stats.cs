/*
 * Each frame adds 20000 to a running count and writes it to a TextMeshPro label.
 */
using TMPro;
using UnityEngine;
using Debug = UnityEngine.Debug;


public class stats : MonoBehaviour
{
    public TextMeshPro plasticbottles;
    private void Start()
    {
     
    }

    // Update is called once per frame
    private long plasticBottleCount;
    void Update()
    {
      // The count grows per frame, not per second: after 3 frames it is 60000.
      plasticBottleCount += (200*100);
      plasticbottles.text ="Plastic Bottles: "+ plasticBottleCount;
    }
}
