//Plain stand-in for the engine's events.
namespace UnityEngine.EventSystems;

public class PointerEventData { }
public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
