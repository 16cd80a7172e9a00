/*
 * Applies a horizontal gradient to a UI graphic, from bottomColor at the leftmost vertex to
 * topColor at the rightmost. ModifyMesh reads the helper's vertices as a triangle stream and
 * recolours them in ModifyVertices. It then clears the helper and rebuilds it from that stream.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class XHGradient : BaseMeshEffect {
	
    [SerializeField]
    public Color32 topColor = Color.white;
    [SerializeField]
    public Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh) {
        if (!this.IsActive())
            return;

        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
        ModifyVertices(vertexList);

        vh.Clear();
        vh.AddUIVertexTriangleStream(vertexList);

    }


    public void ModifyVertices(List<UIVertex> vertexList) {

        // Tween values replace topColor and both alphas in the public fields, and this happens
        // before the active check below.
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
        // An empty list returns here before vertexList[0] is read.
        if (count == 0)
            return;
        var leftX = vertexList[0].position.x;
        var rightX = vertexList[0].position.x;
        

        for (int i = 1; i < count; i++) {
            var vertex = vertexList[i];
            var x = vertex.position.x;
            if (x > rightX) {
                rightX = x;
            }
            else if (x < leftX) {
                leftX = x;
            }
        }
        var uiElementWidth = rightX - leftX;

        for (int i = 0; i < count; i++) {
            UIVertex uiVertex = vertexList[i];
            // For example, leftX -50, rightX 50 and x 0 give t 0.5, midway between the two
            // colours.
            uiVertex.color = Color32.Lerp(bottomColor, topColor, (vertexList[i].position.x - leftX) / uiElementWidth);
            vertexList[i] = uiVertex;
        }

    }
}
