/*
 * Evaluates cost formulas by writing variable values into the formula text and running the result
 * as XPath arithmetic over an empty XML document. The list overload substitutes the values and
 * then calls the string overload. That overload rewrites / and % as div and mod, evaluates the
 * expression, and parses the answer as a decimal, returning null on any failure.
 */
namespace Lorrania.BusinessObjects.Calculation
{
	using System;
	using System.Xml;
	using System.Xml.XPath;
	using System.Collections.Generic;
	using System.Text.RegularExpressions;
	using System.Globalization;
	
	public static class Calculation
	{
		private static XPathNavigator _navigator;
		
		static Calculation()
		{
			// 对象懒惰实例化
			if(_navigator == null)
			{
				XmlDocument doc = new XmlDocument();
				
				_navigator = doc.CreateNavigator();
			}
		}
		
		/// <summary>
		/// 计算表达式取值，变量以List的形式传递
		/// </summary>
		/// <param name="formulaExpression">计算公式表达式</param>
		/// <param name="variableList">公式内容，包括公式中的变量和变量对应的值</param>
		/// <returns>表达式计算结果，如果变量和公式是正确的，结果必为decimal的整数或小数，否则返回为string.Empty</returns>
		public static object Evaluate(string formulaExpression, List<KeyValuePair<string,decimal>> variableList)
		{
			// 变量替换
			string formulaTemp = formulaExpression;
			
			for (int i = 0, count = variableList.Count; i < count; i++)
			{
				KeyValuePair<string, decimal> var = variableList[i];
				
				string key = var.Key;
				string value = var.Value.ToString(CultureInfo.InvariantCulture);
				
				string decimalSeparator = CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator;
				if(value.IndexOf(decimalSeparator) == -1)
				{
					value = value + decimalSeparator + "0"; 
				}
				
				// Matching is by whole word. With L=12 and W=2.5, "L*W/2" becomes "12.0*2.5/2"
				// and evaluates to 15, while a name like LEN is left alone.
				formulaTemp = Regex.Replace(formulaTemp, @"\b" + key + @"\b", value);
			}

			// 返回表达式计算结果
			return Evaluate(formulaTemp);
		}
		
		/// <summary>
		/// 直接计算表达式
		/// </summary>
		/// <param name="formulaExpression">计算公式表达式</param>
		/// <returns>表达式计算结果，如果变量和公式是正确的，结果必为decimal的整数或小数，否则返回为string.Empty</returns>
		public static object Evaluate(string formulaExpression)
		{
			object  result = null;
			
			try
			{
				// 1.   替换算子,XPath中用div和mod标示除和取余
				string formulaTemp = formulaExpression;
				
				formulaTemp = Regex.Replace(formulaTemp, "/", " div ");
				formulaTemp = Regex.Replace(formulaTemp, "%", " mod ");

				// 2.   运算
				string temp =  Convert.ToString(_navigator.Evaluate(formulaTemp), CultureInfo.InvariantCulture);
				// Division by zero gives Infinity, which decimal.Parse rejects, so such formulas
				// return null just like malformed ones.
				result = decimal.Parse(temp, NumberStyles.Float, CultureInfo.InvariantCulture);
			}
			catch
			{

			}
			
			return result;
		}
	}
}
