/*
 * Evaluates arithmetic formulas in two steps. GetCalcStack turns an infix string into a postfix
 * token list, using an operator stack with parentheses. Calc runs that list on a float stack and
 * resolves any non-numeric token through a caller-supplied function. * and / bind tighter than +
 * and -, and equal-priority operators group left to right. For example, "a+2*3" becomes a, 2, 3,
 * *, + and evaluates to func("a") + 6.
 */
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
			// Only one-character tokens can be operators, and parentheses never appear in the
			// output.
			if (s.Length == 1 && CalcExpression.isMathOpertion(s[0]))
			{
				float operand2 = stack.Count > 0 ? stack.Pop() : 0f;
				float operand1 = stack.Count > 0 ? stack.Pop() : 0f;
				stack.Push(CalcExpression.calculate(operand1, operand2, s));
			}
			else
			{
				float value;
				// Parsing uses the invariant culture, so "1.5" is read the same in every locale.
				// Tokens that do not parse, such as names, go to func.
				stack.Push(float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : func(s));
			}
		}
		// An empty list yields 0.
		return stack.Count > 0 ? stack.Pop() : 0f;
	}

	private static float calculate(float operand1, float operand2, string op)
	{
		switch (op)
		{
		case "+":
			return operand1 + operand2;
		case "-":
			return operand1 - operand2;
		case "*":
			return operand1 * operand2;
		case "/":
			// Division follows float rules, so dividing by 0 gives infinity or NaN and throws no
			// error.
			return operand1 / operand2;
		}
		return 0f;
	}

	public static ArrayList GetCalcStack(string expression)
	{
		ArrayList output = new ArrayList();
		output.Clear();
		// Removing spaces makes "2 * x" tokenise the same as "2*x".
		string rest = expression.Replace(" ", string.Empty);
		ArrayList operators = new ArrayList();
		while (rest.Length > 0)
		{
			char c = rest[0];
			// A run of letters, digits and dots forms one token, so "x1", "3.14" and "2x" are each
			// one operand.
			if (char.IsLetter(c) || char.IsNumber(c) || c == '.')
			{
				int i;
				for (i = 0; i < rest.Length; i++)
				{
					if (!char.IsLetter(rest[i]) && !char.IsNumber(rest[i]) && rest[i] != '.')
					{
						break;
					}
				}
				string operand = rest.Substring(0, i);
				rest = rest.Substring(i, rest.Length - i);
				output.Add(operand);
			}
			else if (CalcExpression.isMathOpertion(c))
			{
				string op = rest.Substring(0, 1);
				// "(" has priority 0, so any operator can be pushed on top of it.
				if (operators.Count == 0 || (operators.Count > 0 && CalcExpression.GetOperatorPriority(op[0]) > CalcExpression.GetOperatorPriority(((string)operators[operators.Count - 1])[0])))
				{
					operators.Add(op);
				}
				else
				{
					// Pops operators of equal or higher priority. In "2*3+4", reaching "+" pops
					// "*", which gives 2, 3, *, 4, +.
					for (int j = operators.Count - 1; j >= 0; j--)
					{
						if (CalcExpression.GetOperatorPriority(((string)operators[j])[0]) < CalcExpression.GetOperatorPriority(op[0]))
						{
							break;
						}
						output.Add(operators[j]);
						operators.RemoveAt(j);
					}
					operators.Add(op);
				}
				// An operator at the end of the string stops the scan; the loop below still
				// flushes the stack.
				if (rest.Length <= 1)
				{
					break;
				}
				rest = rest.Substring(1, rest.Length - 1);
			}
			else if (c == '(')
			{
				operators.Add(c.ToString());
				if (rest.Length <= 1)
				{
					break;
				}
				rest = rest.Substring(1, rest.Length - 1);
			}
			else if (c == ')')
			{
				// An unmatched ")" is only logged; the loop then pops every operator still
				// stacked.
				if (operators.Count < 1)
				{
					Debug.LogError("Error has no (");
				}
				for (int k = operators.Count - 1; k >= 0; k--)
				{
					// Pops back to the nearest "(" and discards it.
					if ((string)operators[k] != "(")
					{
						output.Add(operators[k]);
						operators.RemoveAt(k);
					}
					else
					{
						operators.RemoveAt(k);
						break;
					}
				}
				if (rest.Length <= 1)
				{
					break;
				}
				rest = rest.Substring(1, rest.Length - 1);
			}
			else
			{
				// Any other character is skipped.
				rest = rest.Substring(1, rest.Length - 1);
			}
		}
		// Leftover operators are emitted from the top of the stack down.
		for (int l = operators.Count - 1; l >= 0; l--)
		{
			output.Add(operators[l]);
			operators.RemoveAt(l);
		}
		return output;
	}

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
