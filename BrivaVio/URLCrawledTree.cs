/*
 * Remembers which URLs were crawled in an unbalanced binary search tree keyed by the string hash
 * code. Each node keeps, in a small array, every added URL with that hash. A lookup goes left for
 * smaller hashes and right for larger ones until it reaches an equal hash, then compares strings
 * exactly.
 */
using System;
using System.Collections.Generic;

namespace BrivaVio {
	class URLCrawledTree {
		protected internal class URLCrawledTreeNode {
			URLCrawledTreeNode leftChild;
			URLCrawledTreeNode rightChild;
			int hashCode;
			String[] urls;

			public URLCrawledTreeNode(string url) {
				hashCode = url.GetHashCode();
				urls = new string[1];
				urls[0] = url;
			}


			public int HashCode {
				get { return hashCode; }
			}


			public bool Contains(string url) {
				foreach (string u in urls)
					if (u == url)
						return true;
				return false;
			}

			/// <summary>
			/// Grows the array by one and copies the old entries. It does not check whether the URL
			/// is already present.
			/// </summary>
			public void Add(string url) {
				string[] old = urls;
				urls = new string[urls.Length + 1];
				old.CopyTo(urls, 0);
				urls[urls.Length - 1] = url;
				old = null;
			}


			public URLCrawledTreeNode LeftChild {
				get { return leftChild; }
				set { this.leftChild = value; }
			}

			public URLCrawledTreeNode RightChild {
				get { return rightChild; }
				set { this.rightChild = value; }
			}

		}

		URLCrawledTreeNode root;
		


		public URLCrawledTree() {
		}

		public void Add(string url) {
			int hc  = url.GetHashCode();
			if (root == null) {
				root = new URLCrawledTreeNode(url);
				return;
			}
			URLCrawledTreeNode node = root;
			URLCrawledTreeNode prev = null;
			while(node != null) {
				
				// Distinct URLs whose hashes collide share this node's list.
				if (hc == node.HashCode) {
					node.Add(url);
					return;
				}
					

				if (hc > node.HashCode) {
					prev = node;
					node = node.RightChild;
					if (node == null) {
						prev.RightChild = new URLCrawledTreeNode(url);
						return;
					}
				}
				else {
					prev = node;
					node = node.LeftChild;
					if (node == null) {
						prev.LeftChild = new URLCrawledTreeNode(url);
						return;
					}
				}
			}


		}

		public bool Contains(string url) {
			int hc = url.GetHashCode();
			URLCrawledTreeNode part = root;
			while (part != null) {
				// An equal hash means only this node can hold the URL, so the answer is settled
				// here without going further down.
				if (hc == part.HashCode)
					if (part.Contains(url))
						return true;
					else return false;
				
				if (hc > part.HashCode)
					part = part.RightChild;
				else part = part.LeftChild;
			}

			return false;
		}
	}
}
