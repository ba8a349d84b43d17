using UnityEngine;

public class USwampDisplay : UCommonDisplay
{
    public USwampDisplay()
    {}

	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        ActionManage.Update();

        if (FirePos != null)
        {
            Data.FirePos = FirePos.position;
        }
	}
}
