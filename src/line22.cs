/*
 * Animates vertex 1 of the attached LineRenderer. Start copies the three inspector points into an
 * array, and each frame moves that vertex from the middle point toward the last one, stopping at
 * the end. The LineRenderer must have at least two positions.
 */
using UnityEngine;

public class line22 : MonoBehaviour
{
    public Vector3 m_pos1;
    public Vector3 m_pos2;
    public Vector3 m_pos3;
    public float speed = 2f;

    private float counter;
    private LineRenderer lr;
    private Vector3[] positions;

    void Start()
    {
        lr = GetComponent<LineRenderer>();
        positions = new Vector3[3];
        positions[0] = m_pos1;
        positions[1] = m_pos2;
        positions[2] = m_pos3;
        RenderLine();
    }

    void Update()
    {
        RenderLine();
    }

    void RenderLine()
    {
        float distance = 0f;
        Vector3 direction = Vector3.zero;
        Vector3 point = Vector3.zero;
        float lepVal = 0f;

        // After the loop, distance and direction hold the values of the last segment. The point
        // computed inside the loop is never used.
        for (int i = 0; i < positions.Length - 1; i++)
        {
            distance = Vector3.Distance(positions[i], positions[i + 1]);
            direction = (positions[i + 1] - positions[i]).normalized;
            point = lepVal * direction + positions[i];
        }
        // The step depends on frame count, not time. With speed 2, counter grows by 0.05 a frame
        // and reaches 1 after 20 frames. Lerp then clamps, so the vertex stays on m_pos3. A speed
        // of 0 makes the step infinite and jumps to the end at once.
        counter += 0.1f / speed;
        lepVal = Mathf.Lerp(0f, distance, counter);
        point = lepVal * direction + positions[positions.Length - 2];

        // Only vertex 1 is moved, to lepVal along the last segment starting from positions[1].
        lr.SetPosition(1, point);
    }
}
