using UnityEngine;

/// <summary>
/// A carousel row on this object: its items are children of it. Dragging moves the row, and the item
/// nearest the centre of UiCam becomes the active one; the items snap themselves to the centre.
/// </summary>
public abstract class CarouselUIManager<T> : MonoBehaviour where T : Component
{
    public Camera UiCam;

    [HideInInspector]
    public bool Scrolling;

    protected T[] Items;
    private int active = -1;
    private bool dragging;
    private float lastMouseX;

    protected virtual void Start()
    {
        Items = GetComponentsInChildren<T>();
        foreach (var item in Items)
            Deactivate(item);
    }

    protected abstract void Activate(int index);
    protected abstract void Deactivate(T item);

    void Update()
    {
        float mouseX = Input.mousePosition.x;
        Scrolling = dragging && Input.GetMouseButton(0) && mouseX != lastMouseX;
        if (Scrolling)
            transform.localPosition += new Vector3(mouseX - lastMouseX, 0, 0);
        dragging = Input.GetMouseButton(0);
        lastMouseX = mouseX;

        int nearest = 0;
        for (int i = 1; i < Items.Length; i++)
            if (Mathf.Abs(ViewportX(Items[i])) < Mathf.Abs(ViewportX(Items[nearest])))
                nearest = i;
        if (nearest == active)
            return;

        if (active >= 0)
            Deactivate(Items[active]);
        active = nearest;
        Activate(active);
    }

    private float ViewportX(T item)
    {
        return UiCam.ScreenToViewportPoint(item.transform.position).x;
    }
}
