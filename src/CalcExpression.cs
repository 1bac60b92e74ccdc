using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class CalcExpression
{
	// Evaluates the postfix list of GetCalcStack: numbers, variables through func, + - * /. A missing
	// left operand counts as 0, so a leading "-" negates.
	public static float Calc(ArrayList expList, Func<string, float> func)
	{
		Stack<float> stack = new Stack<float>();
		foreach (string s in expList)
		{
			if (s.Length == 1 && CalcExpression.isMathOpertion(s[0]))
			{
				float operand2 = stack.Count > 0 ? stack.Pop() : 0f;
				float operand1 = stack.Count > 0 ? stack.Pop() : 0f;
				stack.Push(CalcExpression.calculate(operand1, operand2, s));
			}
			else
			{
				float value;
				stack.Push(float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : func(s));
			}
		}
		return stack.Count > 0 ? stack.Pop() : 0f;
	}

	private static float calculate(float operand1, float operand2, string operator2)
	{
		switch (operator2)
		{
		case "+":
			return operand1 + operand2;
		case "-":
			return operand1 - operand2;
		case "*":
			return operand1 * operand2;
		case "/":
			return operand1 / operand2;
		}
		return 0f;
	}

	/// <summary>
	/// Converts infix to postfix with an operator stack. Spaces are removed first, and operands are
	/// runs of letters, digits and dots. For example, "a+b*2" gives a, b, 2, *, +.
	/// </summary>
	public static ArrayList GetCalcStack(string expression)
	{
		ArrayList arrayList = new ArrayList();
		arrayList.Clear();
		string text = expression.Replace(" ", string.Empty);
		ArrayList arrayList2 = new ArrayList();
		while (text.Length > 0)
		{
			char c = text[0];
			if (char.IsLetter(c) || char.IsNumber(c) || c == '.')
			{
				int i;
				for (i = 0; i < text.Length; i++)
				{
					if (!char.IsLetter(text[i]) && !char.IsNumber(text[i]) && text[i] != '.')
					{
						break;
					}
				}
				string text2 = text.Substring(0, i);
				text = text.Substring(i, text.Length - i);
				arrayList.Add(text2);
			}
			else if (CalcExpression.isMathOpertion(c))
			{
				string text3 = text.Substring(0, 1);
				// An operator is pushed straight away only when it outranks the top of the stack.
				// Otherwise operators of equal or higher rank are popped first, so "a-b-c" gives
				// a, b, -, c, -.
				if (arrayList2.Count == 0 || (arrayList2.Count > 0 && CalcExpression.GetOperatorPriority(text3[0]) > CalcExpression.GetOperatorPriority(((string)arrayList2[arrayList2.Count - 1])[0])))
				{
					arrayList2.Add(text3);
				}
				else
				{
					for (int j = arrayList2.Count - 1; j >= 0; j--)
					{
						if (CalcExpression.GetOperatorPriority(((string)arrayList2[j])[0]) < CalcExpression.GetOperatorPriority(text3[0]))
						{
							break;
						}
						arrayList.Add(arrayList2[j]);
						arrayList2.RemoveAt(j);
					}
					arrayList2.Add(text3);
				}
				// A trailing operator stops the scan but stays on the stack and is flushed below.
				if (text.Length <= 1)
				{
					break;
				}
				text = text.Substring(1, text.Length - 1);
			}
			else if (c == '(')
			{
				arrayList2.Add(c.ToString());
				if (text.Length <= 1)
				{
					break;
				}
				text = text.Substring(1, text.Length - 1);
			}
			else if (c == ')')
			{
				if (arrayList2.Count < 1)
				{
					Debug.LogError("Error has no (");
				}
				// Pops operators to the output until the matching "(", which is discarded.
				for (int k = arrayList2.Count - 1; k >= 0; k--)
				{
					if ((string)arrayList2[k] != "(")
					{
						arrayList.Add(arrayList2[k]);
						arrayList2.RemoveAt(k);
					}
					else
					{
						arrayList2.RemoveAt(k);
						break;
					}
				}
				if (text.Length <= 1)
				{
					break;
				}
				text = text.Substring(1, text.Length - 1);
			}
			else
			{
				// Any other character is skipped.
				text = text.Substring(1, text.Length - 1);
			}
		}
		// Remaining operators are emitted from the top of the stack downward.
		for (int l = arrayList2.Count - 1; l >= 0; l--)
		{
			arrayList.Add(arrayList2[l]);
			arrayList2.RemoveAt(l);
		}
		return arrayList;
	}

	/// <summary>
	/// "(" falls to the default of 0, so an operator never pops past it.
	/// </summary>
	private static int GetOperatorPriority(char c)
	{
		switch (c)
		{
		case '*':
			return 2;
		case '+':
			return 1;
		case '-':
			return 1;
		case '.':
			return 0;
		case '/':
			return 2;
		}
		return 0;
	}

	private static bool isMathOpertion(char c)
	{
		switch (c)
		{
		case '+':
		case '-':
		case '*':
		case '/':
			return true;
		case '.':
			return false;
		default:
			return false;
		}
	}
}
