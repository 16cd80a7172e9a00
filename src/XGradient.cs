/*
 * Tints a UI graphic with a vertical gradient, from bottomColor at its lowest vertex to topColor
 * at its highest. The VertexHelper overload copies the helper's vertices into a temporary Mesh and
 * colours it through the Mesh overload. It then writes each vertex colour back by index, which
 * relies on the mesh keeping the helper's vertex order.
 */
using UnityEngine;
using UnityEngine.UI;
public class XGradient : BaseMeshEffect
{
    [SerializeField]
    private Color32 topColor = Color.white;

    [SerializeField]
    private Color32 bottomColor = Color.black;

    public override void ModifyMesh(Mesh aMesh)
    {
        // Attached tween components override the colours before the active check, so the
        // serialized fields change even while the effect is off.
        if(GetComponent<XTweenColor>() != null){
            topColor = GetComponent<XTweenColor>().value;
        }
        if(GetComponent<XTweenAlpha>() != null){
            Color col = topColor;
            col.a = GetComponent<XTweenAlpha>().value;
            topColor = col;
            col = bottomColor;
            col.a = GetComponent<XTweenAlpha>().value;
            bottomColor = col;
        }
        if (!IsActive())
        {
            return;
        }

        Vector3[] vertices = aMesh.vertices;
        int count = vertices.Length;

        // Get bottom and top Y coordinate of rect
        float bottomY = vertices[0].y;
        float topY = vertices[0].y;
        for (int i = 1; i < count; i++)
        {
            float y = vertices[i].y;
            if (y > topY)
                topY = y;
            else if (y < bottomY)
                bottomY = y;
        }

        
        float uiElementHeight = topY - bottomY;

        Color[] colors = aMesh.colors;

        // For example, bottomY 0, topY 100 and y 25 give t 0.25, a quarter of the way from
        // bottomColor to topColor.
        for (int i = 0; i < count; i++)
            colors[i] = Color32.Lerp(bottomColor, topColor, (vertices[i].y - bottomY) / uiElementHeight);

        aMesh.colors = colors;
    }
    public override void ModifyMesh(VertexHelper vh) { 
        Mesh mesh = new Mesh();
        vh.FillMesh(mesh);
        ModifyMesh(mesh);
        UIVertex vertex = new UIVertex();
        for (int i = 0; i < vh.currentVertCount; i++) {
            vh.PopulateUIVertex(ref vertex, i);
            vertex.color = mesh.colors[i];
            vh.SetUIVertex(vertex, i);
        }
    }
 
}
