/*
 * FontStore keeps one SpriteFont per definition asset in an array that grows by one for each new
 * asset and is searched linearly; outside play mode a found entry is rebuilt on each lookup.
 * SpriteChar carries one glyph's UVs, offsets, advance and kerning keyed by the previous
 * character.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public static class FontStore 
{
	static SpriteFont[] fonts = new SpriteFont[0];
	public static SpriteFont GetFont(TextAsset fontDef)
	{
		if(fontDef == null)
		{
			return null;
		}
		for (int i = 0; i < fonts.Length; i++) 
		{
			if(fonts[i].fontDef == fontDef)
			{
				if (!Application.isPlaying)
					fonts[i] = new SpriteFont(fontDef);

				return fonts[i];
			}
		}

		var f = new SpriteFont(fontDef);
		AddFont(f);
		return f;
	}
	
	
	static void AddFont(SpriteFont f)
	{	
		var newFonts = new SpriteFont[fonts.Length+1];
		fonts.CopyTo(newFonts, 0);
		newFonts[fonts.Length] = f;
		fonts = newFonts;
	}
}

public struct SpriteChar 
{
	public int id;
	
	public Rect UVs;
	
	public float xOffset;
	public float yOffset;
	public float xAdvance;
	
	public Dictionary<char, float> kernings;
	
	public float GetKerning(char prevChar)
	{
		if(kernings == null)
		{
			return 0;
		}
		
		float ret = 0;
		// TryGetValue leaves ret at 0 on a miss, so pairs without an entry get no kerning.
		kernings.TryGetValue(prevChar, out ret);
	
		return ret;
	}
}

/// <summary>
/// A sprite font made from its definition asset; FontStore caches fonts by that asset.
/// </summary>
public class SpriteFont
{
	public TextAsset fontDef;

	public SpriteFont(TextAsset def)
	{
		fontDef = def;
	}
}
