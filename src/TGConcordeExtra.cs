/*
 * An extra with empty On, Off and init hooks, so toggling it only runs TGExtra's shared animation
 * and sound.
 */
using UnityEngine;

public class TGConcordeExtra : TGExtra
{
    public override void Off()
    {
        
    }

    public override void On()
    {
        
    }

    public override void initExtra()
    {
    }
}
