/*
 * Reads and edits the XML tag tree kept with a series, where "tags" elements act as groups named
 * by their name attribute and "tag" children hold name/value pairs. GetTransformFromTag walks
 * root, then modify_info, then transformation, and turns its six values into a WPF affine Matrix.
 * The two setters parse the tags or start a new root, find or create each group and tag they need,
 * overwrite only those values and serialize the whole tree again. DisposeList is a separate helper
 * that disposes the items of a collection and then empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;

namespace UtilityModule
{
    public static class CommonUtility
    {
        #region Series tags
        /// <summary>
        /// Reads the transformation inside modify_info of the series tags XML; identity when there
        /// is none.
        /// </summary>
        public static Matrix GetTransformFromTag(string tags)
        {
            // Null or empty input means the series has never been edited, so it reads as no
            // transform.
            if (string.IsNullOrEmpty(tags))
            {
                return Matrix.Identity;
            }
            // FindGroup accepts a null parent, so a missing modify_info and a missing
            // transformation both end in null here. Malformed XML throws from XElement.Parse
            // instead.
            XElement transformation = FindGroup(FindGroup(XElement.Parse(tags), "modify_info"), "transformation");
            if (transformation == null)
            {
                return Matrix.Identity;
            }
            return new Matrix(GetTagValue(transformation, "m11"), GetTagValue(transformation, "m12"),
                GetTagValue(transformation, "m21"), GetTagValue(transformation, "m22"),
                GetTagValue(transformation, "dx"), GetTagValue(transformation, "dy"));
        }

        /// <summary>
        /// Sets the transformation, modified, modified_date_utc and overlay count; all else stays.
        /// </summary>
        public static string SetTransformFromTag(string tags, Matrix matrix, long modifiedTime, int overlayCount)
        {
            // Groups and tags that are missing are appended to the end of their parent in the
            // order of these calls. Tags that already exist keep their place and only their value
            // changes.
            XElement root = ParseTags(tags);
            XElement modifyInfo = GetGroup(root, "modify_info");
            // SetAttributeValue formats doubles through XmlConvert, so the matrix values are
            // written culture-invariant and GetTagValue can read them back exactly.
            SetTag(modifyInfo, "modified", 1);
            XElement transformation = GetGroup(modifyInfo, "transformation");
            SetTag(transformation, "m11", matrix.M11);
            SetTag(transformation, "m12", matrix.M12);
            SetTag(transformation, "m21", matrix.M21);
            SetTag(transformation, "m22", matrix.M22);
            SetTag(transformation, "dx", matrix.OffsetX);
            SetTag(transformation, "dy", matrix.OffsetY);
            SetTag(modifyInfo, "modified_date_utc", modifiedTime);
            // overlay_info is a sibling of modify_info under the root, not a child of it.
            SetTag(GetGroup(root, "overlay_info"), "count", overlayCount);
            return root.ToString();
        }

        /// <summary>
        /// Marks the series modified and stamps the time, leaving any transformation and overlay
        /// count untouched.
        /// </summary>
        public static string SetModifiedTag(string tags, long modifiedTime)
        {
            XElement root = ParseTags(tags);
            XElement modifyInfo = GetGroup(root, "modify_info");
            SetTag(modifyInfo, "modified", 1);
            SetTag(modifyInfo, "modified_date_utc", modifiedTime);
            return root.ToString();
        }

        /// <summary>
        /// Empty tags start a new root as WebSeriesTags.WriteXml writes it.
        /// </summary>
        private static XElement ParseTags(string tags)
        {
            if (string.IsNullOrEmpty(tags))
            {
                // The name "root" and the version match what WebSeriesTags.WriteXml writes, so
                // documents started here look the same as documents written there.
                return new XElement("tags", new XAttribute("name", "root"), new XAttribute("version", "1.0.0.0"));
            }
            return XElement.Parse(tags);
        }

        private static XElement FindGroup(XElement parent, string name)
        {
            // Only direct children are searched, and among groups sharing a name the first one
            // wins.
            return parent?.Elements("tags").FirstOrDefault(e => (string)e.Attribute("name") == name);
        }

        private static XElement GetGroup(XElement parent, string name)
        {
            XElement group = FindGroup(parent, name);
            if (group == null)
            {
                group = new XElement("tags", new XAttribute("name", name));
                // The new group is attached before it is returned, so tags added to it later end
                // up in the serialized tree.
                parent.Add(group);
            }
            return group;
        }

        private static XElement FindTag(XElement group, string name)
        {
            return group.Elements("tag").FirstOrDefault(e => (string)e.Attribute("name") == name);
        }

        private static double GetTagValue(XElement group, string name)
        {
            // Only the value attribute is read. A tag that is present but has no value also yields
            // null.
            return XmlConvert.ToDouble((string)FindTag(group, name)?.Attribute("value"));
        }

        private static void SetTag(XElement group, string name, object value)
        {
            XElement tag = FindTag(group, name);
            if (tag == null)
            {
                tag = new XElement("tag", new XAttribute("name", name));
                group.Add(tag);
            }
            // Adds the attribute or replaces it. Values passed in here are boxed numbers and are
            // never null, so the attribute is never removed.
            tag.SetAttributeValue("value", value);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// The class constraint allows null entries, and the loop skips them.
        /// </summary>
        public static void DisposeList<T>(ICollection<T> list) where T : class, IDisposable
        {
            foreach (T item in list)
            {
                item?.Dispose();
            }
            // Runs after the loop, so the collection is emptied only once every item has been
            // disposed without an exception.
            list.Clear();
        }
        #endregion
    }
}
