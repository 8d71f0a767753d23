/*
 * Flips the enabled state of the TeacherImage canvas on each ShiftTeacher call.
 */
using UnityEngine;

public class Teacher : MonoBehaviour
{
    public Canvas TeacherImage;

    public void ShiftTeacher()
    {
        TeacherImage.enabled = !TeacherImage.enabled;
    }
}
