/*
 * A node in a tree of nested menus. IsContainChildren is set separately from Children, which may
 * be null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SignIn.Entity
{
    [Serializable]
    public class CascadingMenuNode
    {
        public int Level { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsSelected { get; set; }
        public List<CascadingMenuNode> Children { get; set; }
        public bool IsContainChildren { get; set; }
    }
}
