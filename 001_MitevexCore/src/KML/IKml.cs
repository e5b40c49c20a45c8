/*
 * KML item contract with a settable Name and Type string.
 */
using System;

namespace Mitevex.Core.KML
{
	public interface IKml
	{
		string Name { get; set; }
		string Type { get; set; }
	}
}
