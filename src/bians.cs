/*
 * At Start, copies a colour index from one of the static uikais colour fields chosen by duix. It
 * then swaps this renderer's material shader and writes one colour into _Color, _Color_1 and
 * _Color_2. A duix value outside the six listed keeps the inspector ColorIndex, default 1. Indices
 * 1 to 9 each map to a fixed colour, and any other index sets no colour.
 */
using UnityEngine;
[System.Serializable]


public class bians : MonoBehaviour
{
    public int ColorIndex = 1;
    public string duix = "aa";
	void Start () 
    {
        if (duix == "aa")
       ColorIndex = uikais.yanseaa;
        if (duix == "ab")
            ColorIndex = uikais.yanseab;
		if(duix == "b")
            ColorIndex = uikais.yanseb;
		if(duix == "c")
            ColorIndex = uikais.yansec;
		if(duix == "da")
            ColorIndex = uikais.yanseda;
		if(duix == "db")
            ColorIndex = uikais.yansedb;

		
        // renderer.material gives this renderer its own material instance, so the shader and
        // colour changes do not reach other objects sharing the material.
        renderer.material.shader = Shader.Find ("AboutCG 101/Reflective/Fresnel 3 Tones Side color-blend");
		
        if(ColorIndex == 1)
			{
				renderer.material.SetColor ("_Color",Color.white);
				renderer.material.SetColor ("_Color_1",Color.white);		
				renderer.material.SetColor ("_Color_2",Color.white);	
			}
		if(ColorIndex ==2)
			{renderer.material.SetColor ("_Color",Color.red);
				renderer.material.SetColor ("_Color_1",Color.red);		
				renderer.material.SetColor ("_Color_2",Color.red);	}
		if(ColorIndex ==3)
            {renderer.material.SetColor ("_Color", new Color32 (255,98,0,255));
                renderer.material.SetColor ("_Color_1",new Color32 (255,98,0,255));		
                renderer.material.SetColor ("_Color_2",new Color32 (255,98,0,255));	}
		if(ColorIndex ==4)
			{renderer.material.SetColor ("_Color",Color.yellow);
				renderer.material.SetColor ("_Color_1",Color.yellow);		
				renderer.material.SetColor ("_Color_2",Color.yellow);	}
		if(ColorIndex ==5)
            {renderer.material.SetColor ("_Color",new Color32(88,255,0,255));
				renderer.material.SetColor ("_Color_1",new Color32(88,255,0,255));		
				renderer.material.SetColor ("_Color_2",new Color32(88,255,0,255));	}
		if(ColorIndex ==6)
            {renderer.material.SetColor ("_Color",new Color32(0,198,255,255));
				renderer.material.SetColor ("_Color_1",new Color32(0,198,255,255));		
				renderer.material.SetColor ("_Color_2",new Color32(0,198,255,255));	}
		if(ColorIndex ==7)
            {renderer.material.SetColor ("_Color",new Color32(0,0,255,255));
				renderer.material.SetColor ("_Color_1",new Color32(0,0,255,255));		
				renderer.material.SetColor ("_Color_2",new Color32(0,0,255,255));	}
		if(ColorIndex ==8)
            {renderer.material.SetColor ("_Color",new Color32(220,0,255,255));
				renderer.material.SetColor ("_Color_1",new Color32(220,0,255,255));		
				renderer.material.SetColor ("_Color_2",new Color32(220,0,255,255));	}
        if (ColorIndex == 9)
        {
            renderer.material.SetColor("_Color", Color.black);
            renderer.material.SetColor("_Color_1", Color.black);
            renderer.material.SetColor("_Color_2", Color.black);
        }

   
        
    }
}
