using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Horizontal gradient: bottomColor sits at the leftmost x and topColor at the rightmost.
/// </summary>
public class XHGradient : BaseMeshEffect {
	
    [SerializeField]
    public Color32 topColor = Color.white;
    [SerializeField]
    public Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh) {
        if (!this.IsActive())
            return;

        // The stream is expanded into triangles, so it has to be rebuilt with
        // AddUIVertexTriangleStream after Clear.
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
        ModifyVertices(vertexList);

        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);

    }


    public void ModifyVertices(List<UIVertex> vertexList) {

        // Tween values are copied in on every rebuild, so serialized colours are overwritten while
        // a tween is present.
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

        if(!IsActive())
                return;

        var count = vertexList.Count;
        // An empty stream has no vertex to seed the bounds from.
        if (count == 0)
            return;
        var first_f = vertexList[0];
        // Despite the Y names, these track x, giving a left-to-right gradient.
        var bottomY = first_f.position.x;
        var first_t = vertexList[0];
        var topY = first_t.position.x;
        

        for (int i = 1; i < count; i++) {
            var vertex = vertexList[i];
            var y = vertex.position.x;
            if (y > topY) {
                topY = y;
            }
            else if (y < bottomY) {
                bottomY = y;
            }
        }
        var uiElementHeight = topY - bottomY;

        for (int i = 0; i < count; i++) {
            UIVertex uiVertex = vertexList[i];
            // Example: x from -50 to 50, vertex at 0 gets the midpoint colour.
            uiVertex.color = Color32.Lerp(bottomColor, topColor, (vertexList[i].position.x - bottomY) / uiElementHeight);
            vertexList[i] = uiVertex;
        }

    }
}
