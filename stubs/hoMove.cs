// Small working replacement for the outside waypoint package: PathManager holds a path's
// waypoints; hoMove moves its object through them in order at speed units per second, facing the
// next one, and goes round again after the last. It moves in a coroutine that starts once the
// behaviour is enabled, so StopAllCoroutines() stops it.
using System.Collections;
using UnityEngine;

public class PathManager : MonoBehaviour
{
    public Transform[] waypoints;
}

public class hoMove : MonoBehaviour
{
    public float speed = 5;
    public PathManager pathContainer;
    int currentPoint;

    public void SetPath(PathManager newPath)
    {
        pathContainer = newPath;
        currentPoint = 0;
    }

    void Start()
    {
        StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        while (true)
        {
            if (pathContainer != null && pathContainer.waypoints.Length > 0)
            {
                Vector3 next = pathContainer.waypoints[currentPoint].position;
                transform.LookAt(next);
                transform.position = Vector3.MoveTowards(transform.position, next, speed * Time.deltaTime);
                if (Vector3.Distance(transform.position, next) == 0)
                    currentPoint = (currentPoint + 1) % pathContainer.waypoints.Length;
            }
            yield return null;
        }
    }
}
