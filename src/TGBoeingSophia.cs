/*
 * A wing-animated extra whose On and Off switches do nothing.
 */
using UnityEngine;

public class TGBoeingSophia : TGWingAnimated
{
    public override void Off()
    {

    }
    public override void On()
    {
        
    }
}
