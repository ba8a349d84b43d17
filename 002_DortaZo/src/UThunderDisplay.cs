/*
 * Each frame, moves the object to the unit data's position, runs queued actions, and copies the
 * fire point's position back into the data.
 */
using UnityEngine;

public class UThunderDisplay : UCommonDisplay
{
    public UThunderDisplay()
    {
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Data != null)
        {
            gameObject.transform.position = Data.Position;
        }


        ActionManage.Update();

        if (FirePos != null)
        {
            Data.FirePos = FirePos.position;
        }
    }
}
