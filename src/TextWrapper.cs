/*
 * Stores a number and, when float2Text or int2Text is assigned, writes it to a TextMesh and copies
 * the same text to an optional shadow TextMesh.
 */
using UnityEngine;

public class TextWrapper
{
	private TextMesh _textMesh = null;
	private TextMesh _textShadow = null;
	private float _value;
	
	public TextWrapper(TextMesh m, float v)
	{
		_textMesh = m;
		_value = v;
	}
	public TextWrapper(TextMesh m, int v)
	{
		_textMesh = m;
		_value = v;
	}
	
	public TextWrapper(TextMesh m, TextMesh s, float v)
	{
		_textMesh = m;
		_textShadow = s;
		_value = v;
	}
	public TextWrapper(TextMesh m, TextMesh s, int v)
	{
		_textMesh = m;
		_textShadow = s;
		_value = v;
	}

	public float float2Text
	{
		get{ return _value; }
		set
		{
			_value = value;
			_textMesh.text = _value.ToString();  //wrapper
			
			if(_textShadow != null)
				_textShadow.text = _textMesh.text;
		}
	}
	
	public float int2Text
	{
		get{ return _value; }
		set
		{
			_value = value;
			// The cast truncates toward zero, so 3.9 shows as 3 and -2.7 shows as -2, while _value
			// keeps the exact number.
			_textMesh.text = ((int)_value).ToString();  //wrapper
			
			if(_textShadow != null)
				_textShadow.text = _textMesh.text;
		}
	}
}
