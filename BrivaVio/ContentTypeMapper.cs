/*
 * Maps an HTTP content-type value to a ContentType category, ignoring letter case and any
 * parameters after a semicolon.
 */
using System;


namespace BrivaVio {
	public class ContentTypeMapper {
		

		public static ContentType GetType(string type) {


			

			


			// For example, "Text/HTML; charset=utf-8" is cut to "Text/HTML", lowered to
			// "text/html" and mapped to HTML.
			if (type.IndexOf(';') != -1)
				type = type.Substring(0, type.IndexOf(';'));

			type = type.ToLower();


			switch (type) {
				case "text/html":
					return ContentType.HTML;
				case "text/css":
					return ContentType.CSS;
				
			}

			if (type.EndsWith("javascript"))
				return ContentType.JavaScript;

			if (type.EndsWith("pdf"))
				return ContentType.PDF;

			
			return ContentType.Unsupported;
		}
	}
}
