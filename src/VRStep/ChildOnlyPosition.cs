using UnityEngine;

namespace VRStep
{
    public class ChildOnlyPosition : MonoBehaviour
    {

        public Transform locParent;
        Vector3 offset;
        // Use this for initialization
        void Start()
        {
            // The offset is fixed at Start. It follows locParent's position only, never its
            // rotation or scale.
            offset = transform.position - locParent.position;
        }

        // Update is called once per frame
        void Update()
        {
            if (locParent != null)
            {
                transform.position = locParent.position + offset;
            }
        }
    }

}
