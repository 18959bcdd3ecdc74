/*
 * Declares a contract that exposes a read-only System.Version named CurrentVersion.
 */
using System;
namespace EvvoDex.Core.Common
{
	public interface ICurrentVersion
	{
		Version CurrentVersion
		{
			get;
		}
	}
}
