// Stand-in for Mono.Android's Android.Views, Android.Widget and Android.Text: views inflated from the
// app's Resources/layout XML, with their ids, texts, checks, visibility and events, the options menu,
// list views that build their rows through the adapter's GetView, and toasts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public class View : Java.Lang.Object
	{
		public const int NoId = -1;
		internal string idName;
		internal ViewGroup parent;
		internal Color? background;

		public int Id { get; set; } = NoId;
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public Java.Lang.Object Tag { get; set; }
		public event EventHandler Click;

		public View FindViewById(int id) { return Find(v => v.Id == id); }
		public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }
		public void SetBackgroundColor(Color color) { background = color; }

		public virtual bool PerformClick()
		{
			if (Click == null) return false;
			Click(this, EventArgs.Empty);
			return true;
		}

		internal virtual IEnumerable<View> Children { get { return Enumerable.Empty<View>(); } }

		/// <summary>This view or the first below it, depth first, that matches.</summary>
		internal View Find(Func<View, bool> match)
		{
			if (match(this)) return this;
			foreach (var c in Children)
			{
				var v = c.Find(match);
				if (v != null) return v;
			}
			return null;
		}

		/// <summary>Takes the android: attributes of its layout element (children are in by then).</summary>
		internal virtual void Init(Func<string, string> attr) { }
	}

	public abstract class ViewGroup : View
	{
		internal List<View> children = new List<View>();

		internal override IEnumerable<View> Children { get { return children; } }
		public void AddView(View child)
		{
			children.Add(child);
			child.parent = this;
		}
	}

	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		internal LayoutInflater(Context context) { }

		/// <summary>Builds the views of layout resource from Resources/layout/{name}.xml; with a root they are added to it and the root returned.</summary>
		public View Inflate(int resource, ViewGroup root)
		{
			string xml;
			if (!Android.Resource.Layouts.TryGetValue(resource, out xml))
			{
				string name = AppRes.Name("Layout", resource);
				string file = name == null ? null : AppRes.Find(Path.Combine(AppRes.Folder, "layout"), name + ".xml");
				if (file == null) throw new Android.Content.Res.Resources.NotFoundException("Resource ID #0x" + resource.ToString("x") + " (layout " + name + ")");
				xml = File.ReadAllText(file);
			}
			var v = Build(XElement.Parse(xml));
			if (root == null) return v;
			root.AddView(v);
			return root;
		}

		static View Build(XElement e)
		{
			string tag = e.Name.LocalName.Substring(e.Name.LocalName.LastIndexOf('.') + 1);
			// The element name is matched, after its last dot, to a concrete View type in this
			// assembly, so any package prefix is ignored. An unknown name throws
			// InvalidOperationException, where Android throws InflateException.
			var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == tag && typeof(View).IsAssignableFrom(t) && !t.IsAbstract);
			if (type == null) throw new InvalidOperationException("Error inflating class " + e.Name.LocalName);
			var v = (View)Activator.CreateInstance(type, true);
			Func<string, string> attr = n => (string)e.Attribute(android + n);
			string id = attr("id");
			if (id != null)
			{
				v.idName = id.Substring(id.IndexOf('/') + 1);
				v.Id = AppRes.Id("Id", (id.StartsWith("@android:") ? "android:" : "") + v.idName);
			}
			v.Visibility = attr("visibility") == "gone" ? ViewStates.Gone : attr("visibility") == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if (v is ViewGroup g)
				foreach (var c in e.Elements().Where(c => c.Name.LocalName != "requestFocus")) g.AddView(Build(c));
			v.Init(attr);
			return v;
		}
	}

	public interface IMenuItem
	{
		int ItemId { get; }
	}

	public interface IMenu
	{
		IMenuItem Add(int groupId, int itemId, int order, int titleRes);
	}

	class MenuItem : Java.Lang.Object, IMenuItem
	{
		internal string title;
		internal int order;
		public int ItemId { get; internal set; }
	}

	class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> items = new List<MenuItem>();

		public IMenuItem Add(int groupId, int itemId, int order, int titleRes)
		{
			var item = new MenuItem { ItemId = itemId, order = order, title = AppRes.String(titleRes) };
			items.Add(item);
			items.Sort((a, b) => a.order.CompareTo(b.order));
			return item;
		}
	}
}

namespace Android.Text
{
	public class TextChangedEventArgs : EventArgs { }
}

namespace Android.Widget
{
	public class LinearLayout : ViewGroup { }

	public class RelativeLayout : ViewGroup { }

	public class FrameLayout : ViewGroup { }

	public class ScrollView : FrameLayout { }

	public class TwoLineListItem : RelativeLayout { }

	public class TextView : View
	{
		internal string text = "";
		internal Color? textColor;

		/// <summary>Setting the text tells the TextChanged listeners, as on Android.</summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs());
			}
		}

		public string Hint { get; set; }
		public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
		public void SetTextColor(Color color) { textColor = color; }

		internal override void Init(Func<string, string> attr)
		{
			text = AppRes.Text(attr("text")) ?? "";
			Hint = AppRes.Text(attr("hint"));
		}
	}

	public class EditText : TextView { }

	public class Button : TextView { }

	public class CheckedTextView : TextView { }

	public class CompoundButton : Button
	{
		internal bool isChecked;

		/// <summary>A change tells the CheckedChange listeners, whoever makes it.</summary>
		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public virtual void Toggle() { Checked = !Checked; }

		public override bool PerformClick()
		{
			Toggle();
			return base.PerformClick();
		}

		internal override void Init(Func<string, string> attr)
		{
			base.Init(attr);
			isChecked = attr("checked") == "true";
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
			public bool IsChecked { get; }
		}
	}

	public class CheckBox : CompoundButton { }

	/// <summary>A tap checks it (never unchecks), through its group when in one.</summary>
	public class RadioButton : CompoundButton
	{
		public override void Toggle()
		{
			if (Checked) return;
			if (parent is RadioGroup g) g.Check(Id); else Checked = true;
		}
	}

	public class RadioGroup : LinearLayout
	{
		/// <summary>
		/// Only Check updates this field. Setting Checked on a child RadioButton directly neither
		/// changes it nor unchecks the other buttons, whereas on Android the group does both.
		/// </summary>
		internal int CheckedRadioButtonId = NoId;
		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		/// <summary>Checks the button of that id, unchecks the others and tells the listeners.</summary>
		public void Check(int id)
		{
			if (id == CheckedRadioButtonId) return;
			foreach (var r in children.OfType<RadioButton>()) r.Checked = r.Id == id;
			CheckedRadioButtonId = id;
			CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
		}

		internal override void Init(Func<string, string> attr)
		{
			CheckedRadioButtonId = children.OfType<RadioButton>().FirstOrDefault(r => r.Checked)?.Id ?? NoId;
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(int checkedId) { CheckedId = checkedId; }
			public int CheckedId { get; }
		}
	}

	public class ImageView : View
	{
		internal Bitmap image;

		public void SetImageBitmap(Bitmap bm) { image = bm; }
		public void SetImageResource(int resId) { image = resId == 0 ? null : new Bitmap(AppRes.Name("Drawable", resId) ?? "#" + resId); }
	}

	public class ImageButton : ImageView { }

	public abstract class BaseAdapter : Java.Lang.Object
	{
		internal event Action Changed;

		public abstract int Count { get; }
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public virtual void NotifyDataSetChanged() { Changed?.Invoke(); }
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }
	}

	public abstract class AdapterView : ViewGroup
	{
		public event EventHandler<ItemClickEventArgs> ItemClick;

		internal void OnItemClick(int position) { ItemClick?.Invoke(this, new ItemClickEventArgs(position)); }

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(int position) { Position = position; }
			public int Position { get; }
		}
	}

	enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

	/// <summary>Its rows are the adapter's GetView results, built again (handing back the old row
	/// for reuse) whenever the adapter is set or tells of a change, at the next layout.</summary>
	public class ListView : AdapterView
	{
		BaseAdapter adapter;
		bool dirty;
		internal List<View> rows = new List<View>();
		readonly HashSet<int> checkedItems = new HashSet<int>();

		public BaseAdapter Adapter
		{
			get { return adapter; }
			set
			{
				if (adapter != null) adapter.Changed -= Invalidate;
				adapter = value;
				if (adapter != null) adapter.Changed += Invalidate;
				Invalidate();
			}
		}

		public bool FastScrollEnabled { get; set; }
		internal ChoiceMode ChoiceMode;

		public void SetItemChecked(int position, bool value)
		{
			// The position is recorded whatever the ChoiceMode, while Android ignores
			// SetItemChecked when the choice mode is none.
			if (value) checkedItems.Add(position); else checkedItems.Remove(position);
		}

		internal bool IsItemChecked(int position) { return checkedItems.Contains(position); }

		void Invalidate() { dirty = true; }

		internal void Layout()
		{
			if (!dirty) return;
			var built = new List<View>();
			// A row is built for every position, not only for those that would fit on screen as on
			// Android. The row last built at the same position is handed in as convertView.
			for (int i = 0; adapter != null && i < adapter.Count; i++)
				built.Add(adapter.GetView(i, i < rows.Count ? rows[i] : null, this));
			rows = built;
			dirty = false;
			children = rows.Where(r => r != null).ToList();
			children.ForEach(r => r.parent = this);
		}

		/// <summary>A tap on a row: in a choice mode it toggles the row's check first, as on Android.</summary>
		internal void PerformItemClick(int position)
		{
			Layout();
			if (ChoiceMode == ChoiceMode.Multiple) SetItemChecked(position, !IsItemChecked(position));
			if (ChoiceMode == ChoiceMode.Single) { checkedItems.Clear(); SetItemChecked(position, true); }
			OnItemClick(position);
		}

		internal override void Init(Func<string, string> attr)
		{
			ChoiceMode = attr("choiceMode") == "multipleChoice" ? ChoiceMode.Multiple : attr("choiceMode") == "singleChoice" ? ChoiceMode.Single : ChoiceMode.None;
		}
	}

	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast : Java.Lang.Object
	{
		string text;

		public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast { text = text }; }
		public static Toast MakeText(Context context, int resId, ToastLength duration) { return MakeText(context, context.GetString(resId), duration); }

		/// <summary>
		/// Nothing is displayed: the text is only appended to Device.Toasts, and the context and
		/// duration given to MakeText play no part.
		/// </summary>
		public void Show() { lock (Device.Toasts) Device.Toasts.Add(text); }
	}
}
