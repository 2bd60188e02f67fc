// Stand-in of the Unity engine's UI controls and pointer events: each control holds its value; the
// scene, here the host, wires a control's change to its handler. See README.md.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Toggle : MonoBehaviour
	{
		public bool isOn;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class Dropdown : MonoBehaviour
	{
		public int value;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData pEventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData pEventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData pEventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData pEventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData pEventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData pEventData);
	}
}
