using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary> 自由に比率を変更可能なImageコンポーネント </summary>
[ExecuteInEditMode()]
public class SimpleImage : Graphic
{
    protected override void OnFillVBO(List<UIVertex> vbo)
    {
        Vector2 pos_LB = Vector2.zero;
        Vector2 pos_RT = Vector2.zero;

        pos_LB.x = 0f;
        pos_LB.y = 0f;

        pos_RT.x = 1f;
        pos_RT.y = 1f;

        pos_LB.x -= rectTransform.pivot.x;
        pos_LB.y -= rectTransform.pivot.y;

        pos_RT.x -= rectTransform.pivot.x;
        pos_RT.y -= rectTransform.pivot.y;

        pos_LB.x *= rectTransform.rect.width;
        pos_LB.y *= rectTransform.rect.height;

        pos_RT.x *= rectTransform.rect.width;
        pos_RT.y *= rectTransform.rect.height;


        vbo.Clear();
        UIVertex vert = UIVertex.simpleVert;

        vert.position = new Vector2(pos_LB.x, pos_LB.y);
        vert.color = color;
        vbo.Add(vert);

        vert.position = new Vector2(pos_LB.x, pos_RT.y);
        vert.color = color;
        vbo.Add(vert);

        vert.position = new Vector2(pos_RT.x, pos_RT.y);
        vert.color = color;
        vbo.Add(vert);

        vert.position = new Vector2(pos_RT.x, pos_LB.y);
        vert.color = color;
        vbo.Add(vert);
    }
}
