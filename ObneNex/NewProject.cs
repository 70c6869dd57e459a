using System;
using Quavitix.Lib;

namespace ObneNex
{
	/// <summary>
	/// Asks for the name of a new project, as the rename dialog does: OK with an empty name is
	/// refused and the dialog stays open. The name is set on the project it was given.
	/// </summary>
	public class NewProject : RenameDialog
		{
		private QuavitixProject project;

		public NewProject(QuavitixProject project) : base("New Project")
			{
			this.project = project;
			}

		public QuavitixProject Project
			{
			get
				{
				project.Name = this.NewName;
				return project;
				}
			}
		}
	}
