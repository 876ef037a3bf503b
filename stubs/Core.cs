// Stand-in of the Welririx framework's core, business list and local strings: only what src/ calls.
namespace Welririx.Core
{
	using Welririx.Util;

	/// <summary>
	/// Results add so the latest failure wins, else a no-data-found mark persists; strings load
	/// from the owner type's resources, and components are built from full type names and fetched
	/// by id.
	/// </summary>
	public enum ResultSeverity { Success, Error }

	public class Result
	{
		public static readonly Result Success = new Result(null, 0, ResultSeverity.Success, null);
		public static readonly Result NoDataFound = new Result(null, 0, ResultSeverity.Success, null) { IsNoDataFound = true };

		public Result(object source, long code, ResultSeverity severity, string message)
		{
			Code = code;
			IsSuccess = severity != ResultSeverity.Error;
			Message = message;
		}

		public long Code { get; }
		public string Message { get; }
		public bool IsSuccess { get; }
		public bool IsNoDataFound { get; private set; }

		public static Result operator +(Result sum, Result added)
		{
			if (!added.IsSuccess || !sum.IsSuccess)
				return added.IsSuccess ? sum : added;
			return sum.IsNoDataFound || added.IsNoDataFound ? NoDataFound : Success;
		}
	}

	public static class ServerApplication
	{
		public static LocalStrings Strings { get; } = new LocalStrings();
	}
}

namespace Welririx.Util
{
	using System.Resources;
	using Welririx.Core;

	// Each owner's strings are its own embedded resources, named after its type.
	public class LocalStrings
	{
		public string LoadLocalString(string id, object owner) => new ResourceManager(owner.GetType()).GetString(id);

		public Result LoadLocalString(ref string text, object owner, string id)
		{
			text = LoadLocalString(id, owner);
			return Result.Success;
		}
	}
}

namespace Welririx.Core.Business
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class CompList
	{
		private readonly Dictionary<string, object> m_Components = new Dictionary<string, object>();

		// The moniker is the component's full type name, found among the loaded assemblies.
		public void Add(string moniker, string id)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(moniker)).FirstOrDefault(t => t != null);
			if (type != null)
				m_Components[id] = Activator.CreateInstance(type);
		}

		public object GetByID(string id) => m_Components.TryGetValue(id, out object component) ? component : null;
	}
}
