using UnityEngine;

/// <summary>
/// Gate that powers its outputs only once at least powerCount inputs are on; each input calls Power
/// or Unpower once.
/// </summary>
public class MultiInputPower : Powerable
{
    public int powerCount;

    public int curPowerCount = 0;

    public Powerable[] poweredObjects;

    MeshRenderer mrenderer;

    public Color poweredColor, unpoweredColor;

	void Start ()
    {
        mrenderer = GetComponent<MeshRenderer>();
		// Powers every output when curPowerCount starts preset in the inspector. As in Unpower, only
		// a gate that was powered sends Unpower, so a chained gate gets no unpaired Unpower.
		if(curPowerCount >= powerCount)
        {
            SendPower();
            mrenderer.material.color = poweredColor;
            powered = true;
        }
        else
        {
            if (powered)
            {
                UnpowerAll();
            }
            mrenderer.material.color = unpoweredColor;
            powered = false;
        }
	}
	
	void Update ()
    {
		
	}

    public override void Power()
    {
        // Power and Unpower must come in pairs; an extra Unpower drives the count below zero and
        // later inputs then fall short.
        curPowerCount++;
        if (curPowerCount >= powerCount && !powered)
        {
            powered = true;
            SendPower();
            mrenderer.material.color = poweredColor;
        }
    }

    public override void Unpower()
    {
        curPowerCount--;
        // Outputs hear only the crossing below the threshold, not each Unpower under it.
        if (curPowerCount < powerCount && powered)
        {
            powered = false;
            UnpowerAll();
            mrenderer.material.color = unpoweredColor;
        }
    }

    void SendPower()
    {
        if (poweredObjects != null)
        {
            foreach (Powerable p in poweredObjects)
            {
                p.Power();
            }
        }
    }

    void UnpowerAll()
    {
        if (poweredObjects != null)
        {
            foreach (Powerable p in poweredObjects)
            {
                p.Unpower();
            }
        }
    }
}
