/*
 * Builds a table of three students with typed columns, including a PNG photo drawn in code. The
 * grid gets the table and cell sizes, and a long-press handler reads the pressed row. DGV_Show
 * builds the grid before it becomes the activity's content.
 */
using System;
using System.Data;
using System.IO;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using student_demo_app;

namespace DataGridViewExample
{
    /// <summary>
    /// Shows students in a DataGridView; a long press on a row shows its name.
    /// </summary>
    [Activity(Label = "Students", MainLauncher = true)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var students = new DataTable();
            students.Columns.Add("Name", typeof(string));
            students.Columns.Add("Active", typeof(bool));
            students.Columns.Add("Since", typeof(DateTime));
            students.Columns.Add("Photo", typeof(byte[]));
            // DateTime months are 1-based, so 9 is September.
            students.Rows.Add("Maria", true, new DateTime(2023, 9, 12), Photo(Color.Blue));
            students.Rows.Add("Ana", false, new DateTime(2021, 2, 3), Photo(Color.Red));
            students.Rows.Add("Rui", true, new DateTime(2024, 1, 20), Photo(Color.Green));

            var grid = new DataGridView(this, students) { DGV_Width_Cell = 180, DGV_height_Cell_Image = 40 };
            grid.DGV_OnLongClick_Item += () =>
                Toast.MakeText(this, grid.DGV_GetItemLongClick[0].ToString(), ToastLength.Short).Show();
            grid.DGV_Show();
            SetContentView(grid);
        }

        static byte[] Photo(Color color)
        {
            // Each photo is a 32 by 32 square filled with one colour. PNG is lossless, so the
            // quality value 100 has no effect on the bytes.
            Bitmap bitmap = Bitmap.CreateBitmap(32, 32, Bitmap.Config.Argb8888);
            using (var canvas = new Canvas(bitmap)) canvas.DrawColor(color);
            using (var stream = new MemoryStream())
            {
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
                return stream.ToArray();
            }
        }
    }
}
