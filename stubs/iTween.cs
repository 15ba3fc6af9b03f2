// Stand-in for iTween, the tweening library, which no registry here serves. There is no frame clock,
// so a move ends at once.
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (var i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // Puts the object at the x and y that the hash gives.
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var position = target.transform.position;
        position.x = args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : position.x;
        position.y = args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : position.y;
        target.transform.position = position;
    }

    // A move from the hash's position ends where the object was placed, so it stays there.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
    }
}
