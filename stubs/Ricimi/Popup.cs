// Stand-in for the UI kit's popup (Ricimi.Popup): closing it takes the popup away.
using UnityEngine;

namespace Ricimi
{
    public class Popup : MonoBehaviour
    {
        public void Close() => Destroy(gameObject);
    }
}
