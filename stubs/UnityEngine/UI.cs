// A plain stand-in for the engine's UI and event system: only the members the scripts call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public struct UIVertex { public Vector3 position; public Color32 color; }

    public class VertexHelper
    {
        List<UIVertex> vertices = new();
        public void AddUIVertexTriangleStream(List<UIVertex> stream) => vertices.AddRange(stream);
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(vertices); }
        public void Clear() => vertices.Clear();
        public int currentVertCount => vertices.Count;
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
        public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
        public void FillMesh(Mesh mesh)
        {
            mesh.vertices = vertices.ConvertAll(v => v.position).ToArray();
            mesh.colors = vertices.ConvertAll(v => (Color)v.color).ToArray();
        }
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public bool IsActive() => enabled;
        public virtual void ModifyMesh(Mesh mesh) { }
        // The overload that the engine's UI mesh pass calls.
        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>
    /// Unity's Graphic classes build a mesh and run mesh effects on it; these only hold a value, so
    /// Scene.Quad plays that pass.
    /// </summary>
    public class Text : MonoBehaviour { public string text; }
    public class Image : MonoBehaviour { public Sprite sprite; }
    public class RawImage : MonoBehaviour { public Texture texture; }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public class PointerEventData { public Vector2 position; }
}
