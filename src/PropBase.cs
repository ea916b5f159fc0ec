/*
 * Base for props with empty virtual hooks for getting, using and being hit by a prop.
 */
using UnityEngine;

public class PropBase
{
    public PropType type;

    public virtual void OnGetProp()
    {

    }

    public virtual void OnUseProp()
    {

    }

    public virtual void OnPropAttack()
    {

    }
}
